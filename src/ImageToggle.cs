/*
 * A clickable image that flips a boolean, shows the enable or disable sprite to match, and fires
 * the matching UnityEvent on each click.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

public class ImageToggle : MonoBehaviour, IPointerClickHandler
{
    [SerializeField] private Image _image = null;
    [SerializeField] private Sprite _disable = null;
    [SerializeField] private Sprite _enable = null;
    [SerializeField] private bool _value = false;
    [SerializeField] private UnityEvent _toggleAwake = null;
    [SerializeField] private UnityEvent _enableEvent = null;
    [SerializeField] private UnityEvent _disableEvent = null;
	[SerializeField] private bool _lockDisable = false;

    public bool Value
    {
        get { return _value; }
        set { _value = value; }
    }

    void Awake()
    {
        // The awake event fires before the sprite refresh, so listeners can set Value first and
        // still get the right image.
        _toggleAwake.Invoke();
        UpdateToggleImage();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
		// With _lockDisable set, a click cannot turn the toggle off, so it acts like a radio
		// button that only the group can clear.
		if (_lockDisable&&_value)
        {
            return;
        }

        _value = !_value;

        if (_value)
        {
            _enableEvent.Invoke();
        }
        else
        {
            _disableEvent.Invoke();
        }

        UpdateToggleImage();
    }

    public void UpdateToggleImage()
    {
        if (_value)
        {
            _image.sprite = _enable;
        }
        else
        {
            _image.sprite = _disable;
        }
    }
}
