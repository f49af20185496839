/*
 * One dress entry in the shop. The buy button opens the purchase warning through
 * OnceMessageSystem, and the use button equips the dress, refreshes GameSystem and plays that
 * dress's script the first time. It registers itself with its IAP_Item, so a completed purchase
 * can call UpdateInfo to swap the buy button for the use button.
 */
using UnityEngine;

public class ShopItem : MonoBehaviour
{
    [SerializeField] private GameObject _buyButton = null;
    [SerializeField] private GameObject _useButton = null;
    [SerializeField] private IAP_Item _iapInfo = null;

    [SerializeField] private DressType _type;

    void Awake()
    {
        // The use toggle starts on only for the dress that is currently saved as worn.
        if (_type.Equals(GameSave.BodyDress))
        {
            ImageToggle toggle = _useButton.GetComponent<ImageToggle>();
            toggle.Value = true;
            toggle.UpdateToggleImage();
        }
    }

    void Start()
    {
        // Start reads the bought flag once. Later purchases reach the buttons only through
        // UpdateInfo.
        if (_iapInfo.IsBuy)
        {
            _buyButton.SetActive(false);
            _useButton.SetActive(true);
        }

        _iapInfo.SetItemInfo(this);
    }

    public void BuyButtonEvent()
    {
        OnceMessageSystem.Instance.ItemInfo = _iapInfo;
        OnceMessageSystem.Instance.ShowWarnning();
    }

    public void UseButtonEvent()
    {
        GameSave.BodyDress = _type;
        GameSystem.Instance.NativeChange(_type);
        GameSystem.Instance.UpdateDress();
        ExecuteScript();
    }

    public void UpdateInfo()
    {
        if (_iapInfo.IsBuy)
        {
            _buyButton.SetActive(false);
            _useButton.SetActive(true);
        }
    }

    public void ExecuteScript()
    {
        if (PlayerPrefs.GetInt("DressScript-" + _type.ToString(), 0).Equals(1))
        {
            return;
        }

        // The key is "DressScript-" plus the dress name, and it is set to 1 before the switch.
        // Each dress's script therefore plays at most once, and a type with no script is marked
        // played too.
        PlayerPrefs.SetInt("DressScript-" + _type.ToString(), 1);
        PlayerPrefs.Save();

        NovelText text = null;

        switch (_type)
        {
            case DressType.Maid:
                text = new MaidText();
                break;
            case DressType.Bunny:
                text = new BunnyText();
                break;
            case DressType.Binil:
                text = new BinilText();
                break;
            case DressType.Bikini:
                text = new BikiniText();
                break;
            case DressType.King:
                text = new KingText();
                break;
            default:
                return;
        }

        OnceMessageSystem.Instance.ExecuteScript(text);
    }
}
