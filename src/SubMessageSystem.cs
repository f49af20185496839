using System;
using System.Collections.Generic;
using UnityEngine;

public class SubMessageSystem : MonoBehaviour
{
    /// <summary>Head 오브젝트입니다.</summary>
    [SerializeField]
    private Head _head;

    /// <summary>Mouse 오브젝트입니다.</summary>
    [SerializeField]
    private Mouse _mouse;

    /// <summary>Body 오브젝트입니다.</summary>
    [SerializeField]
    private Body _body;

    /// <summary>MessageBox 오브젝트입니다.</summary>
    [SerializeField]
    private MessageBox _messageBox;

    #region 화면

    /// <summary>Selecter 오브젝트입니다,</summary>
    [SerializeField]
    private Selecter _selecter;

    /// <summary>BlackScreen 오브젝트입니다.</summary>
    [SerializeField]
    private GameObject _blackScreen;

    #endregion

    #region UI

    /// <summary>UIEvents 오브젝트입니다.</summary>
    [SerializeField]
    private UIEvents _uiEvents;

    #endregion

    #region 오브젝트

    /// <summary>TouchDelay 오브젝트입니다.</summary>
    [SerializeField]
    private TouchDelay _delay;

    #endregion

    #region 명령어

    /// <summary>실행할 명령어를 저장하는 Queue입니다.</summary>
    private Queue<Command> _commands;

    #endregion

    #region Condition

    /// <summary>터치가 잠겨있나 확인하는 부울입니다.</summary>
    private bool _lockTouch;

    #endregion

    public static SubMessageSystem Instance { get; private set; }

    /// <summary>
    /// 실행되는 텍스트 상자를 숨길 여부를 얻거나, 지정해줍니다.
    /// </summary>
    public bool IsBoxHide { get; set; }

    /// <summary>
    /// 터치를 막아둘지 얻거나, 지정해줍니다.
    /// </summary>
    public bool IsLockTouch
    {
        get
        {
            return GameSystem.Instance.IsLockTouch || _lockTouch;
        }
        set
        {
            _lockTouch = value;
        }
    }

    /// <summary>
    /// 게임 모드인지 얻거나 지정해줍니다.
    /// </summary>
    public bool GameMode { get; set; }

    /// <summary>
    /// 머리 움직임이 업데이트 될 것인지 나타냅니다.
    /// </summary>
    public bool HeadBound { get; set; }

    /// <summary>
    /// 터치가 활성화 되어 있는지 나타냅니다.
    /// </summary>
    public bool Active { get; set; }

    /// <summary>
    /// 부가 메세지 시스템을 사용할 것인지 얻거나, 지정해줍니다. PlayerPrefs에 자동 저장됩니다.
    /// </summary>
    public bool Enable
    {
        get
        {
            return PlayerPrefs.GetInt("SubMessageEnable", 0).Equals(1);
        }
        set
        {
            PlayerPrefs.SetInt("SubMessageEnable", value ? 1 : 0);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// 루프 상태에 진입해 있는지 얻거나 지정해줍니다.
    /// </summary>
    public bool QueueLoop { get; set; }

    /// <summary>
    /// 세이브 데이터에 기록될 스크립트 이름을 얻거나, 지정해줍니다.
    /// </summary>
    public string ScriptName { get; set; }

    void Awake()
    {
        _commands = new Queue<Command>();
        Instance = this;
        IsBoxHide = false;
        IsLockTouch = false;
        Active = false;
        QueueLoop = false;
        GameSave.LoadSubScript(_commands);
    }

    /// <summary>
    /// 텍스트 상자의 세이브 정보를 지정해줍니다.
    /// </summary>
    /// <param name="name">세이브 데이터에 기록될 스크립트 이름</param>
    public void SetSaveInfo(string name)
    {
        ScriptName = name;
        PlayerPrefs.SetString("SubScriptName", name);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// 검은 화면을 켜거나 끕니다.
    /// </summary>
    /// <param name="value">검은 화면을 보여줄지 여부입니다.</param>
    public void BlackScreen(bool value)
    {
        _blackScreen.SetActive(value);
    }

    /// <summary>
    /// 다른 곳에서 텍스트 상자를 작성합니다. 부가적인 텍스트 상자로,
    /// 진행 데이터에 기록되지 않으며 Q를 통해 skip 혹은 자동 실행되지 않습니다.
    /// 
    /// 작성 이후 아무 행동을 진행하지 않고 넘어가면 메세지가 삭제됩니다.
    /// </summary>
    /// <param name="text">텍스트 상자에 출력될 문장</param>
    public void NativeWrite(string text)
    {
        _messageBox.Write(text);
    }

    /// <summary>
    /// 다른 곳에서 캐릭터 얼굴 표정을 변경시킵니다. 부가적인 텍스트 상자로,
    /// 진행 데이터에 기록되지 않으며 Q를 통해 skip 혹은 자동 실행되지 않습니다.
    /// 
    /// 변경 이후 아무 행동을 진행하지 않고 넘어가면 변경 사항이 원래대로 복구됩니다.
    /// </summary>
    /// <param name="type">캐릭터 얼굴 표정입니다.</param>
    public void NativeChange(HeadType type)
    {
        _head.ChangeHead(type);
    }

    /// <summary>
    /// 다른 곳에서 캐릭터 마우스 표짐응ㄹ 변경시킵니다. 부가적인 텍스트 상자로,
    /// 진행 사항에 기록되지 않으며 Q를 통해 skip 혹은 자동 실행되지 않습니다.
    /// 
    /// 변경 이후 아무 행동을 진행하지 않고 넘어가면 변경 사항이 원래대로 복구됩니다.
    /// </summary>
    /// <param name="type">캐릭터 얼굴 표정입니다.</param>
    public void NativeChange(MouseType type)
    {
        _mouse.ChangeMouse(type);
    }

    /// <summary>
    /// 텍스트 상자에 문장을 명령어에 추가합니다.
    /// </summary>
    /// <param name="text">텍스트 상자에 출력될 문장</param>
    public void Write(string text)
    {
        _commands.Enqueue(() =>
        {
            _messageBox.Write(text);
        });
    }

    /// <summary>
    /// 텍스트 상자에 문장과 캐릭터 얼굴 표정을 명령어에 추가합니다.
    /// </summary>
    /// <param name="text">텍스트 상자에 출력될 문장</param>
    /// <param name="type">캐릭터 얼굴 표정입니다.</param>
    public void Write(string text, HeadType type)
    {
        _commands.Enqueue(() =>
        {
            _head.ChangeHead(type);
            _messageBox.Write(text);
        });
    }

    /// <summary>
    /// 텍스트 상자에 문장과 캐릭터 얼굴 표정, 마우스을 명령어에 추가합니다.
    /// </summary>
    /// <param name="text">텍스트 상자에 출력될 문장</param>
    /// <param name="type">캐릭터 마우스 표짐입니다.</param>
    public void Write(string text, MouseType type)
    {
        _commands.Enqueue(() =>
        {
            _mouse.ChangeMouse(type);
            _messageBox.Write(text);
        });
    }

    /// <summary>
    /// 텍스트 상자에 문장과 캐릭터 얼굴 표정, 마우스을 명령어에 추가합니다.
    /// </summary>
    /// <param name="text">텍스트 상자에 출력될 문장</param>
    /// <param name="head">캐릭터 얼굴 표짐입니다.</param>
    /// <param name="mouse">캐릭터 마우스 표짐입니다.</param>
    public void Write(string text, HeadType head, MouseType mouse)
    {
        _commands.Enqueue(() =>
        {
            _head.ChangeHead(head);
            _mouse.ChangeMouse(mouse);
            _messageBox.Write(text);
        });
    }

    /// <summary>
    /// 텍스트를 명령어에 추가하고 명령어 시행시 텍스트의 작성이 끝나면 텍스트 상자를 종료합니다.
    /// </summary>
    /// <param name="text">텍스트 상자에 출력될 문장</param>
    public void WriteEnd(string text)
    {
        _commands.Enqueue(() =>
        {
            _messageBox.Write(text);
        });
        Close();
    }

    /// <summary>
    /// 텍스트와 캐릭터 얼굴 표정을 명령어에 추가하고 명령어 시행시 텍스트의 작성이 끝나면 텍스트 상자를 종료합니다.
    /// </summary>
    /// <param name="text">텍스트 상자에 출력될 문장</param>
    /// <param name="type">캐릭터 얼굴 표짐입니다.</param>
    public void WriteEnd(string text, HeadType type)
    {
        _commands.Enqueue(() =>
        {
            _head.SetFacePaint(false);
            _head.ChangeHead(type);
            _messageBox.Write(text);
        });
        Close();
    }

    /// <summary>
    /// 텍스트와 캐릭터 마우스 표정을 명령어에 추가하고 명령어 시행시 텍스트의 작성이 끝나면 텍스트 상자를 종료합니다.
    /// </summary>
    /// <param name="text">텍스트 상자에 출력될 문장</param>
    /// <param name="type">캐릭터 마우스 표짐입니다.</param>
    public void WriteEnd(string text, MouseType type)
    {
        _commands.Enqueue(() =>
        {
            _mouse.ChangeMouse(type);
            _messageBox.Write(text);
        });
        Close();
    }

    /// <summary>
    /// 텍스트와 캐릭터 얼굴 표정, 마우스을 명령어에 추가하고 명령어 시행시 텍스트의 작성이 끝나면 텍스트 상자를 종료합니다.
    /// </summary>
    /// <param name="text">텍스트 상자에 출력될 문장</param>
    /// <param name="head">캐릭터 얼굴 표짐입니다.</param>
    /// <param name="mouse">캐릭터 마우스 표짐입니다.</param>
    public void WriteEnd(string text, HeadType head, MouseType mouse)
    {
        _commands.Enqueue(() =>
        {
            _head.ChangeHead(head);
            _mouse.ChangeMouse(mouse);
            _messageBox.Write(text);
        });
        Close();
    }

    /// <summary>
    /// 명령어를 명령어 큐에 추가합니다.
    /// </summary>
    /// <param name="command">추가할 명령어입니다.</param>
    public void AddCommand(Command command)
    {
        _commands.Enqueue(command);
    }

    /// <summary>
    /// 헤드의 얼굴 표정을 변경하는 명령어를 추가합니다.
    /// </summary>
    /// <param name="type">헤드의 표정 종류입니다.</param>
    public void Change(HeadType type)
    {
        _commands.Enqueue(() =>
        {
            _head.ChangeHead(type);
        });
    }


    /// <summary>
    /// 마우스 표정을 변경하는 명령어를 추가합니다.
    /// </summary>
    /// <param name="type">마우스 표징의 종류입니다.</param>
    public void Change(MouseType type)
    {
        _commands.Enqueue(() =>
        {
            _mouse.ChangeMouse(type);
        });
    }

    /// <summary>
    /// 캐릭터를 말하게 만듭니다.
    /// </summary>
    public void Say()
    {
        _mouse.Say();
    }

    /// <summary>
    /// 캐릭터를 말 하지 못하게 만듭니다.
    /// </summary>
    public void StopSay()
    {
        _mouse.StopSay();
    }

    /// <summary>
    /// 텍스트 상자를 끄는 명령어를 추가합니다.
    /// </summary>
    public void Close()
    {
        _commands.Enqueue(() =>
        {
            _messageBox.IsDone = true;
        });
    }

    /// <summary>
    /// 다른 곳에서 텍스트 상자를 끕니다.
    /// </summary>
    public void NativeClose()
    {
        _messageBox.IsDone = true;
    }

    /// <summary>
    /// 선택지를 보여주는 명령어를 추가합니다.
    /// </summary>
    /// <param name="label">선택지 결과가 저장될 라벨입니다.이미 존재하는 라벨은 덮어씌워집니다.</param>
    /// <param name="case1">첫번째 선택지의 문장입니다.</param>
    /// <param name="native">즉시 실행될지 여부입니다.</param>
    public void ShowSelecter(string label, string case1, bool native = false)
    {
        if (native)
        {
            _selecter.SetSubSystem(true);
            _messageBox.IsDone = true;
            _messageBox.gameObject.SetActive(false);
            IsLockTouch = true;
            _selecter.ShowSelect(label, case1);
            return;
        }

        _commands.Enqueue(() =>
        {
            _selecter.SetSubSystem(true);
            _messageBox.IsDone = true;
            _messageBox.gameObject.SetActive(false);
            IsLockTouch = true;
            _selecter.ShowSelect(label, case1);
        });
    }

    /// <summary>
    /// 선택지를 보여주는 명령어를 추가합니다.
    /// </summary>
    /// <param name="label">선택지 결과가 저장될 라벨입니다.이미 존재하는 라벨은 덮어씌워집니다.</param>
    /// <param name="case1">첫번째 선택지의 문장입니다.</param>
    /// <param name="native">즉시 실행될지 여부입니다.</param>
    public void ShowSelecter(string label, string case1, string case2, bool native = false)
    {
        if (native)
        {
            _selecter.SetSubSystem(true);
            _messageBox.IsDone = true;
            _messageBox.gameObject.SetActive(false);
            IsLockTouch = true;
            _selecter.ShowSelect(label, case1, case2);
            return;
        }

        _commands.Enqueue(() =>
        {
            _selecter.SetSubSystem(true);
            _messageBox.IsDone = true;
            _messageBox.gameObject.SetActive(false);
            IsLockTouch = true;
            _selecter.ShowSelect(label, case1, case2);
        });
    }

    /// <summary>
    /// 선택지를 보여주는 명령어를 추가합니다.
    /// </summary>
    /// <param name="label">선택지 결과가 저장될 라벨입니다.이미 존재하는 라벨은 덮어씌워집니다.</param>
    /// <param name="case1">첫번째 선택지의 문장입니다.</param>
    /// <param name="native">즉시 실행될지 여부입니다.</param>
    public void ShowSelecter(string label, string case1, string case2, string case3, bool native = false)
    {
        if (native)
        {
            _selecter.SetSubSystem(true);
            _messageBox.IsDone = true;
            _messageBox.gameObject.SetActive(false);
            IsLockTouch = true;
            _selecter.ShowSelect(label, case1, case2, case3);
            return;
        }

        _commands.Enqueue(() =>
        {
            _selecter.SetSubSystem(true);
            _messageBox.IsDone = true;
            _messageBox.gameObject.SetActive(false);
            IsLockTouch = true;
            _selecter.ShowSelect(label, case1, case2, case3);
        });
    }

    /// <summary>
    /// 명령어 큐를 비웁니다.
    /// </summary>
    public void ClearCommands()
    {
        _commands.Clear();
    }

    /// <summary>
    /// 텍스트 상자를 다루는 버튼에 연결됩니다.
    /// </summary>
    public void TouchEvent()
    {
        // 만약 메인 스크립트가 실행되고 있거나, 세이브 데이터로 부가 메세지 시스템이 비활성화 되어 있다면
        // 메인 스크립트의 TouchEvent를 실행합니다.
        if (GameSystem.Instance.Active || !Enable)
        {
            GameSystem.Instance.TouchEvent();
            return;
        }

        if (GameSave.NotingMode)
        {
            OnceMessageSystem.Instance.ExecuteScript(new NotingMidTouchText());
            return;
        }

        // 만약 터치가 금지되어 있다면 사용하지 않습니다.
        if (IsLockTouch || _uiEvents.ShowPopUp || GameSystem.Instance.GameMode || !_delay.Ready)
        {
            return;
        }

        if (GameSystem.Instance.MidTouch1)
        {
            OnceMessageSystem.Instance.ExecuteScript(new MidTouchText1());
            return;
        }

        // 만약 현재 텍스트 상자가 비활성화 되어 있고 명령어가 남아 있다면
        // 텍스트 상자를 활성화 시키고 명령어를 실행합니다.
        if (!_messageBox.gameObject.activeSelf && _commands.Count > 0)
        {
            if (!IsBoxHide && !GameMode)
            {
                _messageBox.gameObject.SetActive(true);
                Active = true;
            }

            if (_commands.Count > 0)
            {
                Command command = _commands.Dequeue();
                command();
                if (HeadBound)
                {
                    _head.Bound();
                    HeadBound = false;
                }
            }
        }
        else if (_messageBox.gameObject.activeSelf)
        {
            // 만약 텍스트가 화면에 출력되고 있을 경우
            // 다 나오지 않아 있다면 skip 시키고, 다 나왔다면 명령어를 실행합니다.
            if (_messageBox.IsWrite)
            {
                _messageBox.Skip();
            }
            else if (_commands.Count > 0)
            {
                Command command = _commands.Dequeue();
                command();

                if (_messageBox.IsDone)
                {
                    _head.ChangeHead(HeadType.Normal);
                    _messageBox.gameObject.SetActive(false);
                    Active = false;
                }

                if (HeadBound)
                {
                    _head.Bound();
                    HeadBound = false;
                }
            }
        }

        _delay.ReReady();
        if (!IsLockTouch)
        {
            GameSave.SaveSubScript(ScriptName, _commands.Count);
        }
    }

    /// <summary>
    /// PlayerPrefs에 저장된 데이터를 가져옵니다.
    /// </summary>
    /// <param name="key">PlayerPrefs의 키 값입니다.</param>
    /// <returns>PlayerPrefs의 벨류 값입니다.</returns>
    public int GetSaveValue(string key)
    {
        return PlayerPrefs.GetInt(key, 0);
    }

    /// <summary>
    /// PlayerPrefs에 데이터를 저장합니다.
    /// </summary>
    /// <param name="key">PlayerPrefs의 키 값입니다.</param>
    /// <param name="value">PlayerPrefs의 벨류 값입니다.</param>
    public void SetSaveValue(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// 선택지를 선택하여 반환되는 값을 가져옵니다.
    /// </summary>
    /// <param name="label">이미 선택지에서 선택되어 반환되었던 라벨입니다.</param>
    /// <returns>라벨 값에 저장된 선택지 문장입니다.</returns>
    public string GetSelect(string label)
    {
        return PlayerPrefs.GetString(label, string.Empty);
    }

    /// <summary>
    /// 헤드에 얼굴 애니메이션을 적용시킵니다.
    /// </summary>
    /// <param name="value">얼굴 애니메이션을 적용시킬지 여부입니다.</param>
    public void SetFacePaint(bool value)
    {
        _head.SetFacePaint(value);
    }

    public delegate void Command();
}
