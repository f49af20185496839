/*
 * Shows one to three choice buttons stacked vertically and stores the chosen button's text in
 * PlayerPrefs under the given label. OnceMessageSystem.GetSelect can later read it back. While the
 * choice is open, GameSystem's UI is locked. After a pick, SystemExecute hands control back to
 * whichever message system opened the selector: the sub system first, then the once system,
 * otherwise GameSystem. That system is unlocked and its TouchEvent is called so the script
 * continues. The caller must set the matching flag before ShowSelect.
 */
using UnityEngine;
using UnityEngine.UI;

public class Selecter : MonoBehaviour
{
    [SerializeField] private RectTransform _case1Transform = null;
    [SerializeField] private Text _case1Text = null;
    [SerializeField] private RectTransform _case2Transform = null;
    [SerializeField] private Text _case2Text = null;
    [SerializeField] private RectTransform _case3Transform = null;
    [SerializeField] private Text _case3Text = null;

    private string _label = null;
    private bool _onceMessage = false;
    private bool _subSystem = false;

    public void SetOnceMessageSystem(bool value)
    {
        _onceMessage = value;
    }

    public void SetSubSystem(bool value)
    {
        _subSystem = value;
    }

    public void ShowSelect(string label, string case1)
    {
        GameSystem.Instance.LockUI = true;
        _label = label;
        _case1Text.text = case1;
        // A single choice is centered at y 0, and the unused buttons are hidden.
        _case1Transform.localPosition = new Vector2(_case1Transform.anchoredPosition.x, 0);

        _case1Transform.gameObject.SetActive(true);
        _case2Transform.gameObject.SetActive(false);
        _case3Transform.gameObject.SetActive(false);
    }

    public void ShowSelect(string label, string case1, string case2)
    {
        GameSystem.Instance.LockUI = true;
        _label = label;
        _case1Text.text = case1;
        _case2Text.text = case2;
        // Two choices are placed 60 above and 60 below center.
        _case1Transform.localPosition = new Vector2(_case1Transform.anchoredPosition.x, 60);
        _case2Transform.localPosition = new Vector2(_case2Transform.anchoredPosition.x, -60);

        _case1Transform.gameObject.SetActive(true);
        _case2Transform.gameObject.SetActive(true);
        _case3Transform.gameObject.SetActive(false);
    }

    public void ShowSelect(string label, string case1, string case2, string case3)
    {
        GameSystem.Instance.LockUI = true;
        _label = label;
        _case1Text.text = case1;
        _case2Text.text = case2;
        _case3Text.text = case3;
        // Three choices sit at y 110, 0 and -110.
        _case1Transform.localPosition = new Vector2(_case1Transform.localPosition.x, 110);
        _case2Transform.localPosition = new Vector2(_case2Transform.localPosition.x, 0);
        _case3Transform.localPosition = new Vector2(_case3Transform.localPosition.x, -110);

        _case1Transform.gameObject.SetActive(true);
        _case2Transform.gameObject.SetActive(true);
        _case3Transform.gameObject.SetActive(true);
    }

    public void SelectCase1()
    {
        // The label is the save key, and the visible text is the value saved. Changing a button's
        // text therefore changes what later reads find.
        PlayerPrefs.SetString(_label, _case1Text.text);
        PlayerPrefs.Save();
        _case1Transform.gameObject.SetActive(false);
        _case2Transform.gameObject.SetActive(false);
        _case3Transform.gameObject.SetActive(false);
        SystemExecute();
    }

    public void SelectCase2()
    {
        PlayerPrefs.SetString(_label, _case2Text.text);
        PlayerPrefs.Save();
        _case1Transform.gameObject.SetActive(false);
        _case2Transform.gameObject.SetActive(false);
        _case3Transform.gameObject.SetActive(false);
        SystemExecute();
    }

    public void SelectCase3()
    {
        PlayerPrefs.SetString(_label, _case3Text.text);
        PlayerPrefs.Save();
        _case1Transform.gameObject.SetActive(false);
        _case2Transform.gameObject.SetActive(false);
        _case3Transform.gameObject.SetActive(false);
        SystemExecute();
    }

    /// <summary>
    /// The flags are checked in order and cleared once used, so one selection resumes exactly one
    /// system. With neither flag set, GameSystem is unlocked and advanced.
    /// </summary>
    void SystemExecute()
    {
        GameSystem.Instance.LockUI = false;

        if (_subSystem)
        {
            _subSystem = false;
            SubMessageSystem.Instance.IsLockTouch = false;
            SubMessageSystem.Instance.TouchEvent();
        }

        else if (_onceMessage)
        {
            _onceMessage = false;
            OnceMessageSystem.Instance.IsLockTouch = false;
            OnceMessageSystem.Instance.TouchEvent();
        }

        else
        {
            GameSystem.Instance.IsLockTouch = false;
            GameSystem.Instance.TouchEvent();
        }
    }
}
