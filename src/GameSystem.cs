/*
 * Runs the main scene as a queue of deferred commands. The Write, WriteEnd, Change, Bound, Close
 * and ShowSelecter methods only enqueue delegates. Each TouchEvent dequeues and runs one delegate,
 * or skips the text being typed, and then saves the name and remaining count through GameSave.
 * Methods named Native act at once instead of waiting in the queue. Awake sets the static
 * Instance, restores the option UI, background and BGM from PlayerPrefs, and rebuilds the queue
 * from the saved script.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;



public class GameSystem : MonoBehaviour {
    /// <summary>
    /// Assigned in Awake, so it holds the last GameSystem that woke.
    /// </summary>
    public static GameSystem Instance { get; private set; }
    public delegate void Command();

    [SerializeField]
    private Head _head;
    [SerializeField]
    private Mouse _mouse;
    [SerializeField]
    private Body _body;
    [SerializeField]
    private MessageBox _messageBox;
    [SerializeField]
    private Selecter _selecter;
    [SerializeField]
    private GameObject _special;
    [SerializeField]
    private Image _specialImage;
    [SerializeField]
    private GameObject _cg;
    [SerializeField]
    private GameObject _nameInput;
    [SerializeField]
    private GameObject _optionUI;
    [SerializeField]
    private EndingEvent _endingEvent;
    [SerializeField]
    private InputField _field;
    [SerializeField]
    private Image _background;
    [SerializeField]
    private Sprite _sakuraBG;
    [SerializeField]
    private Sprite _defaultBG;
    
    [SerializeField]
    private UIEvents _uiEvents;

    [SerializeField]
    private AudioClip _normalBGM;
    [SerializeField]
    private AudioClip _endingBGM;
    [SerializeField]
    private AudioSource _source;

    [SerializeField]
    private TouchDelay _delay;

    public SpriteCache SpriteCache;

    /// <summary>
    /// IsBoxHide and GameMode keep the message box hidden while commands still run. IsLockTouch
    /// makes TouchEvent ignore touches and skip saving.
    /// </summary>
    public bool IsBoxHide { get; set; }
    public bool IsLockTouch { get; set; }
    public bool GameMode { get; set; }
    /// <summary>
    /// When set, the next command run by TouchEvent is followed by one head bounce, and the flag is
    /// then cleared.
    /// </summary>
    public bool HeadBound { get; set; }
    public bool Active { get; private set; }
    public string ScriptName { get; set; }
    public bool LockUI { get; set; }
    public bool MidTouch1 { get; set; }

    /// <summary>
    /// Created in Awake before GameSave.LoadScript fills it.
    /// </summary>
    private Queue<Command> _commands;
    public bool UIActive => _optionUI.activeSelf;

    private void Awake() {
        _commands = new Queue<Command>();

        Instance = this;
        IsBoxHide = false;
        IsLockTouch = false;

        if (PlayerPrefs.GetInt("OnOptionUI", 0).Equals(1)) {
            OnOption();
        }

        if(PlayerPrefs.GetInt("BG", 0).Equals(1)) {
            _background.sprite = _sakuraBG;
        }
        else {
            _background.sprite = _defaultBG;
        }

        _source.Stop();
        _source.loop = true;
        if (GameSave.GetBGM()) {
            _source.clip = _endingBGM;
        }
        else {
            _source.clip = _normalBGM;
        }
        _source.Play();
        // Runs last, after the background and audio are set, so that restored commands start on a
        // configured scene.
        GameSave.LoadScript(_commands);
    }

    public void PlayEndingBGM() {
        _source.Stop();
        _source.clip = _endingBGM;
        _source.Play();
        GameSave.SetBGM(true);
    }

    public void PlayNormalBGM() {
        _source.Stop();
        _source.clip = _normalBGM;
        _source.Play();
        GameSave.SetBGM(false);
    }

    public void SetSaveInfo(string name) {
        ScriptName = name;
        PlayerPrefs.SetString("ScriptName", name);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Passing boundModeLock true changes GameMode without turning head physics on or off.
    /// </summary>
    public void SetGameMode(bool value, bool boundModeLock = false) {
        if (boundModeLock == false)
            _head.BoundMode(value);

        GameMode = value;
    }

    public void NativeWrite(string text) {
        _messageBox.Write(text);
    }

    public void NativeChange(HeadType type) {
        _head.ChangeHead(type);
    }

    public void NativeChange(MouseType type) {
        _mouse.ChangeMouse(type);
    }

    public void NativeChange(DressType type) {
        _body.ChangeDress(type);
    }

    /// <summary>
    /// Each Write overload captures its arguments in a delegate. Face and mouth changes happen only
    /// when a touch dequeues it, right before the text starts.
    /// </summary>
    public void Write(string text) {
        _commands.Enqueue(() => {
            _messageBox.Write(text);
        });
    }

    public void Write(string text, HeadType type) {
        _commands.Enqueue(() => {
            _head.ChangeHead(type);
            _messageBox.Write(text);
        });
    }

    public void Write(string text, MouseType type) {
        _commands.Enqueue(() => {
            _mouse.ChangeMouse(type);
            _messageBox.Write(text);
        });
    }

    public void Write(string text, HeadType head, MouseType mouse) {
        _commands.Enqueue(() => {
            _head.ChangeHead(head);
            _mouse.ChangeMouse(mouse);
            _messageBox.Write(text);
        });
    }

    /// <summary>
    /// WriteEnd queues the text and then a Close command. The touch after the text runs Close,
    /// which hides the box.
    /// </summary>
    public void WriteEnd(string text) {
        _commands.Enqueue(() => {
            _messageBox.Write(text);
        });
        Close();
    }

    public void WriteEnd(string text, HeadType type) {
        _commands.Enqueue(() => {
            // Only this overload also turns off the face paint.
            _head.SetFacePaint(false);
            _head.ChangeHead(type);
            _messageBox.Write(text);
        });
        Close();
    }

    public void WriteEnd(string text, MouseType type) {
        _commands.Enqueue(() => {
            _mouse.ChangeMouse(type);
            _messageBox.Write(text);
        });
        Close();
    }

    public void WriteEnd(string text, HeadType head, MouseType mouse) {
        _commands.Enqueue(() => {
            _head.ChangeHead(head);
            _mouse.ChangeMouse(mouse);
            _messageBox.Write(text);
        });
        Close();
    }

    public void AddCommand(Command command) {
        _commands.Enqueue(command);
    }

    public void Change(HeadType type) {
        _commands.Enqueue(() => {
            _head.ChangeHead(type);
        });
    }

    public void Change(MouseType type) {
        _commands.Enqueue(() => {
            _mouse.ChangeMouse(type);
        });
    }

    public void Say() {
        _mouse.Say();
    }

    public void StopSay() {
        _mouse.StopSay();
    }

    /// <summary>
    /// Queued close: IsDone is set so TouchEvent, after running this command, resets the head to
    /// Normal and hides the box. Unlike NativeClose it leaves the CG alone.
    /// </summary>
    public void Close() {
        _commands.Enqueue(() => {
            _special.SetActive(false);
            _messageBox.IsDone = true;
        });
    }

    public void NativeClose() {
        _special.SetActive(false);
        _cg.SetActive(false);
        _messageBox.IsDone = true;
    }

    /// <summary>
    /// Hides the box and locks touch, so normal touches stop until something else clears
    /// IsLockTouch. The lock also makes TouchEvent skip saving on that touch.
    /// </summary>
    public void ShowSelecter(string label, string case1, string case2) {
        _commands.Enqueue(() => {
            _messageBox.IsDone = true;
            _messageBox.gameObject.SetActive(false);
            IsLockTouch = true;
            _selecter.ShowSelect(label, case1, case2);
        });
    }

    public void ShowSelecter(string label, string case1, string case2, string case3) {
        _commands.Enqueue(() => {
            _messageBox.IsDone = true;
            _messageBox.gameObject.SetActive(false);
            IsLockTouch = true;
            _selecter.ShowSelect(label, case1, case2, case3);
        });
    }

    public void ClearCommands() {
        _commands.Clear();
    }

    public void TouchEvent() {
        // Touches are ignored while locked, while a UI popup is shown, or until TouchDelay is
        // ready again.
        if (IsLockTouch || _uiEvents.ShowPopUp || !_delay.Ready) {
            return;
        }

        // SubMessageSystem has priority over OnceMessageSystem, and both have priority over the
        // main queue.
        if(SubMessageSystem.Instance.Active) {
            SubMessageSystem.Instance.TouchEvent();
            return;
        }

        if(OnceMessageSystem.Instance.Active) {
            OnceMessageSystem.Instance.TouchEvent();
            return;
        }

        // Hidden box with work queued: the box is shown first, unless hidden mode or GameMode is
        // on, so the Write in the command runs on an active box.
        if(_messageBox.gameObject.activeSelf == false
            && _commands.Count > 0) {
            if (IsBoxHide == false
                && GameMode == false) {

                _messageBox.gameObject.SetActive(true);
                Active = true;
            }

            if (_commands.Count > 0) {
                var command = _commands.Dequeue();
                command.Invoke();

                if (HeadBound) {
                    _head.Bound();
                    HeadBound = false;
                }
            }
        }

        else if (_messageBox.gameObject.activeSelf) {
            

            // A touch during typing only finishes the current text and consumes no command.
            if (_messageBox.IsWrite) {
                _messageBox.Skip();
            }

            else if (_commands.Count > 0) {
                var command = _commands.Dequeue();
                command.Invoke();

                // IsDone is set by Close, NativeClose or ShowSelecter while the command runs. This
                // step ends the dialogue by resetting the face and hiding the box.
                if (_messageBox.IsDone == true) {
                    _head.ChangeHead(HeadType.Normal);
                    _messageBox.gameObject.SetActive(false);
                    Active = false;
                }

                if (HeadBound) {
                    _head.Bound();
                    HeadBound = false;
                }
            }
        }

        // Saves after every unlocked touch. A command that locks touch, such as ShowSelecter,
        // keeps its progress from being saved on that touch.
        if (IsLockTouch == false) {
            GameSave.SaveScript(ScriptName, _commands.Count);
        }
        // Restarts the touch delay so the next TouchEvent waits until it is Ready.
        _delay.ReReady();
    }

    public int GetSaveValue(string key) {
        return PlayerPrefs.GetInt(key, 0);
    }

    public void SetSaveValue(string key, int value) {
        PlayerPrefs.SetInt(key, value);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Returns an empty string when nothing is stored under the label.
    /// </summary>
    public string GetSelect(string label) {
        return PlayerPrefs.GetString(label, string.Empty);
    }

    public void ShowCG(Sprite image) {
        _cg.SetActive(true);
    }

    public void HideCG() {
        _cg.SetActive(false);
    }

    public void ShowSpecial(Sprite image) {
        _specialImage.sprite = image;
        // The image takes the sprite's own pixel size before it is shown.
        _specialImage.SetNativeSize();
        _special.SetActive(true);
    }

    public void HideSpecial() {
        _special.SetActive(false);
    }

    public void SetFacePaint(bool value) {
        _head.SetFacePaint(value);
    }

    public void Bound() {
        _commands.Enqueue(() => {
            _head.Bound();
        });
    }

    public void OpenNameInput() {
        IsLockTouch = true;
        _nameInput.SetActive(true);
    }

    public void CloseNameInput() {
        GameSave.Name = _field.text;

        IsLockTouch = false;
        _nameInput.SetActive(false);
        // Moves the story on right after the name is saved, because touch is unlocked on the line
        // before.
        TouchEvent();
    }

    public void SetEndingClothes() {
        _body.ChangeDress(DressType.Natural);
    }

    /// <summary>
    /// The stored flag is read in Awake, so the option UI comes back open after a reload.
    /// </summary>
    public void OnOption() {
        PlayerPrefs.SetInt("OnOptionUI", 1);
        PlayerPrefs.Save();
        _optionUI.SetActive(true);
    }

    public void OffOption() {
        PlayerPrefs.SetInt("OnOptionUI", 0);
        PlayerPrefs.Save();
        _optionUI.SetActive(false);
    }
    public void ExecuteEndingEvent() {
        _endingEvent.Execute();
    }
    public void SetEmptyBox() {
        _messageBox.SetEmpty();
    }
    public void LoadCreditScene() {
        SceneManager.LoadScene("Credit");
    }
    /// <summary>
    /// Stores 1 or 0 under "BG", which Awake reads to restore the same background.
    /// </summary>
    public void SetBackground(bool sakura) {
        if (sakura) {
            _background.sprite = _sakuraBG;

            PlayerPrefs.SetInt("BG", 1);
            PlayerPrefs.Save();
        }
        else {
            _background.sprite = _defaultBG;

            PlayerPrefs.SetInt("BG", 0);
            PlayerPrefs.Save();
        }
    }

    public void UpdateDress() {
        _body.UpdateDress();
    }
}
