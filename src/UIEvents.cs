using UnityEngine;
using UnityEngine.UI;

public class UIEvents : MonoBehaviour
{
    #region UI

    [SerializeField]
    private Text _lovePoint;

    #endregion

    #region 창

    /// <summary>상점 창입니다.</summary>
    [SerializeField]
    private GameObject _shop;

    /// <summary>옵션 창입니다.</summary>
    [SerializeField]
    private GameObject _option;

    #endregion

    /// <summary>Body 오브젝트입니다.</summary>
    [SerializeField]
    private Body _body;

    /// <summary>ImageToggle 오브젝트입니다.</summary>
    [SerializeField]
    private ImageToggle _imageToggle;

    /// <summary>
    /// 팝업 창을 보여주고 있는지 여부를 얻습니다.
    /// </summary>
    public bool ShowPopUp { get; private set; }

    void Update()
    {
        _lovePoint.text = GameSave.LovePoint.ToString();
    }

    /// <summary>
    /// 호감도 이벤트가 남아 있다면 호감도 대사를 실행합니다.
    /// </summary>
    public void LovePointTouchEvent()
    {
        if (ShowPopUp || GameSystem.Instance.Active || SubMessageSystem.Instance.Active || !IAPManager.IsInitialized || GameSystem.Instance.LockUI)
        {
            return;
        }

        if (GameSave.LovePointEvent)
        {
            OnceMessageSystem.Instance.ExecuteScript(new LovePointText());
        }
    }

    /// <summary>
    /// 낙서 모드를 온오프 설정합니다.
    /// </summary>
    public void SelectNotingMode()
    {
        GameSave.NotingMode = _imageToggle.Value;
        if (_imageToggle.Value)
        {
            if (!PlayerPrefs.GetInt("FirstNotingMode", 0).Equals(1))
            {
                PlayerPrefs.SetInt("FirstNotingMode", 1);
                PlayerPrefs.Save();
                OnceMessageSystem.Instance.ExecuteScript(new FirstUseNotingText());
            }
            else
            {
                OnceMessageSystem.Instance.ExecuteScript(new UseNotingText());
            }
        }
        else
        {
            OnceMessageSystem.Instance.ExecuteScript(new NotUseNotingText());
        }
        GameSystem.Instance.UpdateDress();
    }

    /// <summary>
    /// 저장된 낙서 모드 값을 토글에 적용합니다.
    /// </summary>
    public void SelectNotingModeAwake(ImageToggle toggle)
    {
        toggle.Value = GameSave.NotingMode;
    }

    /// <summary>
    /// 옵션 창을 엽니다.
    /// </summary>
    public void OpenOption()
    {
        if (ShowPopUp || GameSystem.Instance.Active || SubMessageSystem.Instance.Active || GameSystem.Instance.LockUI || GameSystem.Instance.GameMode)
        {
            return;
        }

        ShowPopUp = true;
        _option.SetActive(true);
    }

    /// <summary>
    /// 옵션 창을 닫습니다.
    /// </summary>
    public void CloseOption()
    {
        ShowPopUp = false;
        _option.SetActive(false);
    }

    /// <summary>
    /// 상점 창을 엽니다.
    /// </summary>
    public void OpenShop()
    {
        if (ShowPopUp || GameSystem.Instance.Active || SubMessageSystem.Instance.Active || !IAPManager.IsInitialized || GameSystem.Instance.LockUI || GameSystem.Instance.GameMode)
        {
            return;
        }

        ShowPopUp = true;
        _shop.SetActive(true);
    }

    /// <summary>
    /// 상점 창을 닫습니다.
    /// </summary>
    public void CloseShop()
    {
        ShowPopUp = false;
        _shop.SetActive(false);
    }
}
