/*
 * Connects the default School outfit's use toggle to the saved dress and applies the outfit when
 * pressed.
 */
using UnityEngine;

public class DefaultItem : MonoBehaviour {

    [SerializeField]
    private ImageToggle _useButton;
    
    private void Awake() {
        if(GameSave.BodyDress.Equals(DressType.School)) {
            // Marks the toggle as on only when School is the saved dress when the object wakes.
            _useButton.Value = true;
            _useButton.UpdateToggleImage();
        }
    }

    public void UseButtonEvent() {
        GameSave.BodyDress = DressType.School;
        GameSystem.Instance.NativeChange(DressType.School);
        // UpdateDress re-applies the body's current sprites and tiara.
        GameSystem.Instance.UpdateDress();
    }
}
