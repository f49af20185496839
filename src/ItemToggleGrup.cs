/*
 * Clears every toggle in the array except the one at index, acting like a radio group. It sets
 * Value directly, so the cleared toggles' disable events do not fire.
 */
using UnityEngine;

public class ItemToggleGrup : MonoBehaviour
{
    [SerializeField] private ImageToggle[] _toggles = null;

    public void GrupEvent(int index)
    {
        for (int i = 0; i < _toggles.Length; ++i)
        {
            if (!i.Equals(index))
            {
                _toggles[i].Value = false;
                _toggles[i].UpdateToggleImage();
            }
        }
    }
}
