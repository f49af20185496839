/*
 * A purchase confirmation popup that needs three Yes presses before it buys. Each Yes press shows
 * the next of three stored messages and moves the box to a new random height. The third press
 * closes the popup and calls Buy on the item held by OnceMessageSystem. A No press swaps Yes/No
 * for an OK button, which closes the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyWarnning : MonoBehaviour {

    [SerializeField]
    private Text _text;
    [SerializeField]
    private GameObject _yesButton;
    [SerializeField]
    private GameObject _noButton;
    [SerializeField]
    private GameObject _okButton;
    [SerializeField]
    private Transform _box;

    /// <summary>
    /// Counts Yes presses since the popup was enabled. It also serves as the index of the message
    /// currently shown.
    /// </summary>
    private int _yesCount;
    private string[] _warnningMessages;

    private void Awake() {
        _warnningMessages = new string[3];
        _warnningMessages[0] = "혹시 잘못 누르신 건 아닌가요?\n걱정 하지마세요 이 게임은 실수에 관대하니까요";
        _warnningMessages[1] = "잘 생각해 보세요 아무리 적은 돈이라도 돈은 돈입니다\n그 돈으로 간식을 사서 먹던가 조금 더 가치있는 일을 할 수 있지 않을까요?";
        _warnningMessages[2] = "왜요? 왜 굳이 돈을 쓸려고 하세요? 이거 무료 게임이잖아요\n그냥 무료로 하라고 만들어 놓은 게임에 솔직하게 말씀 드리자면\n지금 사려는 그거 분명히 엄청나게 후회하실 거예요";
    }

    /// <summary>
    /// Resets to the first message with Yes/No visible every time Show re-enables the popup.
    /// </summary>
    private void OnEnable() {
        _yesCount = 0;
        _text.text = _warnningMessages[0];
        _yesButton.SetActive(true);
        _noButton.SetActive(true);
        _okButton.SetActive(false);

        // The box's y position is random within -465..465 and x stays at 0.
        _box.localPosition
             = new Vector3(0, Random.Range(-465f, 465f), 0);
    }

    public void YesButtonEvent() {
        // Trace: press 1 sets the count to 1 and shows message 1, press 2 shows message 2, and
        // press 3 reaches 3, closes the popup and buys. The index never goes past 2.
        _yesCount++;
        if(_yesCount >= 3) {
            gameObject.SetActive(false);
            // The popup is deactivated before Buy is called.
            OnceMessageSystem.Instance.ItemInfo.Buy();
            return;
        }

        _text.text = _warnningMessages[_yesCount];

        _box.localPosition
            = new Vector3(0, Random.Range(-465f, 465f), 0);
    }

    public void NoButtonEvent() {
        _yesButton.SetActive(false);
        _noButton.SetActive(false);
        _okButton.SetActive(true);

        _text.text = "당신은 현명한 선택을 하신 거예요 잘 하셨어요";
    }

    public void OkButtonEvent() {
        gameObject.SetActive(false);
    }

    public void Show() {
        gameObject.SetActive(true);
    }
}
