/*
 * Types text into a UI Text one character at a time, waiting Speed seconds between characters. It
 * starts and stops the mouth-talk animation through GameSystem. IsWrite is true while typing is in
 * progress. IsDone is a flag the message systems use to mark that the dialogue is over.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MessageBox : MonoBehaviour
{
    [SerializeField] private Text _text = null;
    [SerializeField] private Image _box = null;

    [SerializeField] private float _speed = 0.1f;
    public float Speed
    {
        get { return _speed; }
        set { _speed = value; }
    }

    public bool IsWrite { get; private set; }
    public bool IsDone { get; set; }

    private string _writeText = null;
    private int _textCount = 0;

    void Awake()
    {
        IsWrite = false;
        IsDone = false;
    }

    public void Write(string text)
    {
        _textCount = 0;
        _writeText = text;
        _text.text = string.Empty;
        IsDone = false;

        // If typing is already running, only the text and counter are reset, and the running
        // coroutine carries on with the new string instead of starting a second one.
        if (!IsWrite)
        {
            IsWrite = true;
            GameSystem.Instance.Say();
            StartCoroutine("WriteMessage");
        }
    }

    /// <summary>
    /// Shows the full string at once and ends typing early.
    /// </summary>
    public void Skip()
    {
        _text.text = _writeText;
        IsWrite = false;
        GameSystem.Instance.StopSay();
        StopCoroutine("WriteMessage");
    }

    public void SetEmpty()
    {
        _text.text = string.Empty;
    }

    IEnumerator WriteMessage()
    {
        while (_textCount < _writeText.Length)
        {
            // Example: for "Hi", 'H' appears, there is a wait of _speed, then 'i' appears. Once
            // the counter reaches the string's length, typing stops and the talk animation ends.
            _text.text += _writeText[_textCount++];

            if (_textCount >= _writeText.Length)
            {
                IsWrite = false;
                GameSystem.Instance.StopSay();
                StopCoroutine("WriteMessage");
                yield return null;
            }

            yield return new WaitForSeconds(_speed);
        }
    }
}
