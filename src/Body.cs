/*
 * Shows the character's body in the saved outfit. Awake turns the inspector's DressInfo array into
 * a lookup by DressType and applies GameSave.BodyDress. ChangeDress caches that outfit's animation
 * and plain sprite, writes the choice back to GameSave, and turns the head's tiara on only for
 * King. UpdateDress re-applies the cached sprites after NotingMode changes, and AnimationPlay
 * starts the outfit animation only while the scene is idle.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Body : MonoBehaviour {

    [SerializeField]
    private Head _head;
    [SerializeField]
    private Image _body;
    [SerializeField]
    private DressInfo[] _infos;

    /// <summary>
    /// Filled once in Awake. Dictionary.Add throws if two DressInfo entries share a Type.
    /// </summary>
    private Dictionary<DressType, DressInfo> _dressInfos;

    /// <summary>
    /// Both cached fields are set by ChangeDress. UpdateDress and AnimationPlay read them, so they
    /// depend on ChangeDress having run, which Awake makes sure of.
    /// </summary>
    private TormenoAnimation _animation;
    private Sprite _notingSprite;

    public DressType Type { get; private set; }

    private void Awake() {
        _dressInfos = new Dictionary<DressType, DressInfo>();
        for(int i = 0; i < _infos.Length; i++) {
            _dressInfos.Add(_infos[i].Type, _infos[i]);
        }

        ChangeDress(GameSave.BodyDress);

        if(GameSave.NotingMode) {
            _body.sprite = _notingSprite;
        }
    }

    public void ChangeDress(DressType type) {
        // Throws KeyNotFoundException if no DressInfo was given for this type.
        _animation = _dressInfos[type].Clip;
        _notingSprite = _dressInfos[type].NotingSprite;

        if (GameSave.NotingMode) {
            _body.sprite = _notingSprite;
        }
        else {
            // Outside NotingMode, the first animation frame is the still image.
            _body.sprite = _animation.Sprites[0];
        }

        // Persisting here means callers such as SetEndingClothes change the saved dress too.
        GameSave.BodyDress = type;

        if (GameSave.BodyDress.Equals(DressType.King)) {
            _head.SetTiara(true);
        }
        else {
            _head.SetTiara(false);
        }
    }

    /// <summary>
    /// Uses the sprites cached by the last ChangeDress but reads the tiara state from GameSave, so
    /// both must point to the same dress.
    /// </summary>
    public void UpdateDress() {
        if (GameSave.NotingMode) {
            _body.sprite = _notingSprite;
        }
        else {
            _body.sprite = _animation.Sprites[0];
        }

        if (GameSave.BodyDress.Equals(DressType.King)) {
            _head.SetTiara(true);
        }
        else {
            _head.SetTiara(false);
        }
    }



    public void AnimationPlay() {
        // The animation plays only when no message is active, NotingMode is off, GameMode is off
        // and the option UI is open.
        if (GameSystem.Instance.Active == true
            || GameSave.NotingMode == true
            || GameSystem.Instance.GameMode == true
            || GameSystem.Instance.UIActive == false) {
            return;
        }

        // Does not restart an animation that is still playing.
        if(_animation.IsPlay == false) {
            _animation.Play(false);
        }
    }
}
