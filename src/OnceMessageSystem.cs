/*
 * A queue-driven dialogue runner. Write, WriteEnd, Change, ShowSelecter, Close and AddCommand
 * enqueue delegates, and each TouchEvent runs at most one of them. A touch first finishes typing
 * if text is still appearing. A Close or selecter command sets MessageBox.IsDone, and that ends
 * the dialogue by hiding the box. The Native* methods act on the head, mouth or box right away,
 * without queuing. A single static Instance is assigned in Awake. Choices and flags are stored in
 * PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class OnceMessageSystem : MonoBehaviour
{
    public delegate void Command();

    public static OnceMessageSystem Instance { get; private set; }
    public bool IsBoxHide { get; set; }

    public bool IsLockTouch
    {
        // Touch is locked when either GameSystem is locked or this system is locked. The setter
        // only changes the local flag.
        get { return GameSystem.Instance.IsLockTouch || _lockTouch; }
        set { _lockTouch = value; }
    }

    public bool Active { get; set; }

    [SerializeField] Head _head = null;
    [SerializeField] Mouse _mouse = null;
    [SerializeField] Body _body = null;
    [SerializeField] MessageBox _messageBox = null;
    [SerializeField] Selecter _selecter = null;
    [SerializeField] GameObject _optionUI = null;
    [SerializeField] UIEvents _uiEvents = null;
	[SerializeField] GameObject _messageUI = null;
    [SerializeField] BuyWarnning _buyWarnning = null;
    public IAP_Item ItemInfo { get; set; }
    [SerializeField] GameObject _special = null;
    [SerializeField] Image _specialImage = null;
    [SerializeField] TouchDelay _delay = null;

    private Queue<Command> _commands = null;
    private bool _lockTouch = false;

    void Awake()
    {
        _commands = new Queue<Command>();
        Instance = this;
        IsBoxHide = false;
        IsLockTouch = false;
        Active = false;
    }

    /// <summary>
    /// Shows the message UI and runs the script, closes the shop and option panels, then calls
    /// TouchEvent at once so the first queued command can run without a tap, subject to
    /// TouchEvent's guards.
    /// </summary>
    public void ExecuteScript(NovelText text)
    {
		_messageUI.SetActive (true);
        text.Execute();
        _uiEvents.CloseShop();
        _uiEvents.CloseOption();
        TouchEvent();
    }

    public void NativeWrite(string text)
    {
        _messageBox.Write(text);
    }

    public void NativeChange(HeadType type)
    {
        _head.ChangeHead(type);
    }

    public void NativeChange(MouseType type)
    {
        _mouse.ChangeMouse(type);
    }

    public void Write(string text)
    {
		_commands.Enqueue(delegate { _messageBox.Write(text); });
    }

    public void Write(string text, HeadType type)
    {
		_commands.Enqueue(delegate 
		{
			_head.ChangeHead(type);
			_messageBox.Write(text);
        });
    }

    public void Write(string text, MouseType type)
    {
		_commands.Enqueue(delegate 
		{
			_mouse.ChangeMouse(type);
			_messageBox.Write(text);
        });
    }

    public void Write(string text, HeadType head, MouseType mouse)
    {
		_commands.Enqueue(delegate
		{
			_head.ChangeHead(head);
			_mouse.ChangeMouse(mouse);
			_messageBox.Write(text);
        });
    }

    /// <summary>
    /// The WriteEnd overloads queue the text and then a Close command. The line is shown on one
    /// touch, and the next touch runs Close, which ends the dialogue.
    /// </summary>
    public void WriteEnd(string text)
    {
		_commands.Enqueue(delegate
		{
			_messageBox.Write(text);
        });
        Close();
    }

    public void WriteEnd(string text, HeadType type)
    {
		_commands.Enqueue(delegate 
        {
			_head.SetFacePaint(false);
			_head.ChangeHead(type);
	        _messageBox.Write(text);
        });
        Close();
    }

    public void WriteEnd(string text, MouseType type)
    {
		_commands.Enqueue(delegate
        {
	        _mouse.ChangeMouse(type);
	        _messageBox.Write(text);
        });
        Close();
    }

    public void WriteEnd(string text, HeadType head, MouseType mouse)
    {
		_commands.Enqueue(delegate 
        {
			_head.ChangeHead(head);
			_mouse.ChangeMouse(mouse);
			_messageBox.Write(text);
        });
        Close();
    }

    public void AddCommand(Command command)
    {
        _commands.Enqueue(command);
    }

    public void Change(HeadType type)
    {
		_commands.Enqueue(delegate { _head.ChangeHead(type); });
    }

    public void Change(MouseType type)
    {
		_commands.Enqueue(delegate { _mouse.ChangeMouse(type); });
    }

    public void Say()
    {
        _mouse.Say();
    }

    public void StopSay()
    {
        _mouse.StopSay();
    }

    public void Close()
    {
		_commands.Enqueue(delegate { _messageBox.IsDone = true; });
    }

    public void CloseSpecial()
    {
		_commands.Enqueue(delegate { _special.SetActive(false); });
    }

    public void NativeClose()
    {
        _messageBox.IsDone = true;
    }

    /// <summary>
    /// Each ShowSelecter command hides the box, marks it done and locks touch until Selecter's
    /// SystemExecute unlocks it. When the command runs from a visible box, TouchEvent's done
    /// cleanup also runs.
    /// </summary>
    public void ShowSelecter(string label, string case1)
    {
        _commands.Enqueue(delegate
        {
            _selecter.SetOnceMessageSystem(true);
            _messageBox.IsDone = true;
            _messageBox.gameObject.SetActive(false);
            IsLockTouch = true;
            _selecter.ShowSelect(label, case1);
        });
    }

    public void ShowSelecter(string label, string case1, string case2)
    {
        _commands.Enqueue(delegate
        {
            _selecter.SetOnceMessageSystem(true);
            _messageBox.IsDone = true;
            _messageBox.gameObject.SetActive(false);
            IsLockTouch = true;
            _selecter.ShowSelect(label, case1, case2);
        });
    }

    public void ShowSelecter(string label, string case1, string case2, string case3)
    {
        _commands.Enqueue(delegate 
        {
            _selecter.SetOnceMessageSystem(true);
            _messageBox.IsDone = true;
            _messageBox.gameObject.SetActive(false);
            IsLockTouch = true;
            _selecter.ShowSelect(label, case1, case2, case3);
        });
    }

    public void ClearCommands()
    {
        _commands.Clear();
    }
    
    public void TouchEvent()
    {
        // Touches are ignored while locked, while GameSystem is active or in game mode, and while
        // the touch delay is not ready.
        if (IsLockTouch||GameSystem.Instance.Active||GameSystem.Instance.GameMode||!_delay.Ready)
        {
            return;
        }

        // A hidden box with pending commands is shown, unless IsBoxHide is set, and Active is set.
        // Then the next command runs.
        if (!_messageBox.gameObject.activeSelf && _commands.Count > 0)
        {
            if (!IsBoxHide)
            {
                _messageBox.gameObject.SetActive(true);
                Active = true;
            }

            if (_commands.Count > 0)
			{
                Command command = _commands.Dequeue();
                command();
            }
        }

        else if (_messageBox.gameObject.activeSelf)
        {
            // While text is still typing, a touch only completes it. Commands advance on later
            // touches.
            if (_messageBox.IsWrite)
            {
                _messageBox.Skip();
            }

            else if (_commands.Count > 0)
			{
                Command command = _commands.Dequeue();
                command();

                // Only Close and the selecter commands set IsDone; Write clears it. That is when
                // the head is reset to Normal and both the box and the message UI are hidden.
                if (_messageBox.IsDone)
                {
                    _head.ChangeHead(HeadType.Normal);
                    _messageBox.gameObject.SetActive(false);
                    Active = false;
					_messageUI.SetActive (false);
                }
            }
        }

        // Every touch that passes the guard re-arms the delay, even when nothing was dequeued.
        _delay.ReReady();
    }

    public int GetSaveValue(string key)
    {
        return PlayerPrefs.GetInt(key, 0);
    }

    public void SetSaveValue(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
        PlayerPrefs.Save();
    }

    public void ShowSpecial(Sprite image)
    {
        _specialImage.sprite = image;
        _specialImage.SetNativeSize();
        _special.SetActive(true);
    }

    /// <summary>
    /// Returns the choice text that Selecter stored under this label, or an empty string if none
    /// was stored.
    /// </summary>
    public string GetSelect(string label)
    {
        return PlayerPrefs.GetString(label, string.Empty);
    }

    public void SetFacePaint(bool value)
    {
        _head.SetFacePaint(value);
    }

    public void ShowWarnning()
    {
        _buyWarnning.Show();
    }
}
