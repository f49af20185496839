/*
 * Shows the character's head. Awake maps each HeadType to its sprite and starts on Normal, and
 * ChangeHead swaps the sprite. While the head is Normal, a coroutine plays the idle animation
 * every 2 to 4 seconds. Any other type stops that coroutine. A Rigidbody2D drives the bounce:
 * BoundMode turns physics on or off, and Bound pushes the head.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class Head : MonoBehaviour {

    [SerializeField]
    private Image _head;
    [SerializeField]
    private HeadInfo[] _info;
    [SerializeField]
    private TormenoAnimation _animation;
    [SerializeField]
    private GameObject _paint;
    [SerializeField]
    private Rigidbody2D _rigidbody;
    [SerializeField]
    private GameObject _tiara;

    private Dictionary<HeadType, Sprite> _headMap;
    /// <summary>
    /// Guards against starting a second idle coroutine when Normal is set again.
    /// </summary>
    private bool _runAnimation;

    private HeadType _type = HeadType.Normal;
    private RectTransform _rectTransform;

    private void Awake() {
        _rectTransform = GetComponent<RectTransform>();

        _headMap = new Dictionary<HeadType, Sprite>();
        for(int i = 0; i < _info.Length; i++) {
            // Dictionary.Add throws if two HeadInfo entries share a Type, and ChangeHead throws
            // for a type with no entry.
            _headMap.Add(_info[i].Type, _info[i].Head);
        }

        ChangeHead(HeadType.Normal);
    }

    public void SetTiara(bool value) {
        _tiara.SetActive(value);
    }

    public void ChangeHead(HeadType type) {
        _head.sprite = _headMap[type];
        _type = type;

        if(_type.Equals(HeadType.Normal) && _runAnimation == false) {
            _runAnimation = true;
            StartCoroutine(nameof(NormalHeadAni));
        }

        else if (!_type.Equals(HeadType.Normal)) { 
            _runAnimation = false;
            StopCoroutine(nameof(NormalHeadAni));
        }
    }

    public void SetFacePaint(bool value) {
        _paint.SetActive(value);
    }

    public void BoundMode(bool value) {
        _rigidbody.simulated = value;

        if(value == false) {
            // Turning physics off puts the head back at anchored position (10, -134) with no
            // rotation.
            _rectTransform.anchoredPosition = new Vector2(10f, -134f);
            _rectTransform.localRotation = Quaternion.identity;
        }
    }

    public void Bound() {
        // The force is (-1000, 1000): up and to the left, with a small torque added for spin.
        _rigidbody.AddForce(new Vector2(-1, 1) * 1000f);
        _rigidbody.AddTorque(5f, ForceMode2D.Force);
    }

    private IEnumerator NormalHeadAni() {
        while (true) {
            // Skips a cycle if the animation is still playing, so plays never overlap.
            if(_animation.IsPlay == false) {
                _animation.Play(false);
            }

            yield return new WaitForSeconds(Random.Range(2f, 4f));
        }
    }
}
