/*
 * Serializable structs that pair a Sprite with a string Key, a MouseType or a HeadType, plus the
 * MouseType, HeadType and DressType enums; HeadType values are passed to NativeChange and Write in
 * the scene scripts.
 */
using UnityEngine;

[System.Serializable]
public struct SpriteData
{
	public Sprite Sprite;
	public string Key;
}

[System.Serializable]
public struct MouseInfo
{
	public Sprite Mouse;
	public MouseType Type;
}

public enum MouseType
{
	Normal,
	Mooyo,
	Sad
}

[System.Serializable]
public struct HeadInfo
{
	public Sprite Head;
	public HeadType Type;
}

public enum HeadType
{
	Huck,
	Love,
	Mooyo,
	Normal,
	Sad,
	Side,
	Silmang,
	Smile
}

public enum DressType
{
	Bikini,
	Binil,
	Bunny,
	King,
	Maid,
	Natural,
	School
}
