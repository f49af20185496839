/*
 * Shows the mouth sprite chosen by MouseType and plays a talk animation over it. The requested
 * type is remembered while the animation plays and applied once it ends.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class Mouse : MonoBehaviour
{
    [SerializeField] Image _mouse = null;
    [SerializeField] MouseInfo[] _info = null;
    [SerializeField] TormenoAnimation _animation = null;

    private Dictionary<MouseType, Sprite> _mouseMap = null;

    private MouseType _type;

    void Awake()
    {
        _mouseMap = new Dictionary<MouseType, Sprite>();

        for (int i = 0; i < _info.Length; ++i)
        {
            // Dictionary.Add throws if two entries share a MouseType. ChangeMouse throws for a
            // type that has no entry.
            _mouseMap.Add(_info[i].Type, _info[i].Mouse);
        }

        ChangeMouse(MouseType.Normal);
    }

    public void ChangeMouse(MouseType type)
    {
        // The type is recorded even during the animation, so SayWait can apply the latest request
        // once playback ends.
        _type = type;

        if (_animation.IsPlay)
        {
            return;
        }

        _mouse.sprite = _mouseMap[type];
    }

    public void Say()
    {
        if (_animation.IsPlay)
        {
            return;
        }

        _animation.Play(false);
        StartCoroutine("SayWait");
    }

    public void StopSay()
    {
        _animation.Stop();
    }

    /// <summary>
    /// Waits until the non-looping talk clip stops, then restores the mouth sprite the animation
    /// overwrote.
    /// </summary>
    IEnumerator SayWait()
    {
        while (_animation.IsPlay)
        {
            yield return null;
        }

        ChangeMouse(_type);
        StopCoroutine("SayWait");
        yield return null;
    }
}
