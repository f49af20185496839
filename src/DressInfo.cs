/*
 * Holds inspector data for one outfit: its DressType, its NotingMode sprite and its animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class DressInfo : MonoBehaviour {
    [SerializeField]
    private DressType _type;
    [SerializeField]
    private Sprite _noting;
    [SerializeField]
    private TormenoAnimation _animation;

    public DressType Type => _type;
    public Sprite NotingSprite => _noting;
    public TormenoAnimation Clip => _animation;
}
