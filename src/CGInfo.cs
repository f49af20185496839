/*
 * Shows the normal or the NotingMode sprite each time the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class CGInfo : MonoBehaviour {

    [SerializeField]
    private Image _image;
    [SerializeField]
    private Sprite _normal;
    [SerializeField]
    private Sprite _noting;

    private void OnEnable() {
        if (GameSave.NotingMode) {
            _image.sprite = _noting;
        }
        else {
            _image.sprite = _normal;
        }
    }
}
