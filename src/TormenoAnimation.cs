/*
 * A frame-by-frame sprite animation on a UI Image, run by the UpdateClip coroutine. Each frame
 * lasts Speed seconds. The clip can play backward, pause, and loop or stop when it wraps.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

[System.Serializable]
public class TormenoAnimation : MonoBehaviour
{
	[SerializeField] private Image _target = null;
	public Image Target
	{
		get { return _target; }
		set { _target = value; }
	}

	[SerializeField] private Sprite[] _sprites = null;
	public Sprite[] Sprites
	{
		get { return _sprites; }
		set { _sprites = value; }
	}

	[SerializeField] private bool _reverse = false;
	[SerializeField] private bool _play = false;
	[SerializeField] private bool _pause = false;
	[SerializeField] private bool _loop = false;
	[SerializeField] private float _speed = 0.01f;
	public float Speed
	{
		get { return _speed; }
		set { _speed = value; }
	}

	public bool IsReverse { get { return _reverse; } }
	public bool IsPlay { get { return _play; } }
	public bool IsPause { get { return _pause; } }
	public bool IsLoop { get { return _loop; } set { _loop = value; } }

	public int ClipLength { get { return _sprites.Length; } }
	public int ClipCount { get; private set; }

	void Awake()
	{
		if (_play)
		{
			StartCoroutine("UpdateClip");
		}
	}

	public void Play(bool reverse = false)
	{
		// A second Play while playing is ignored, so the direction cannot be changed this way
		// mid-play.
		if (_play)
		{
			return;
		}

		_play = true;
		_reverse = reverse;
		StartCoroutine("UpdateClip");
	}

	public void Pause()
	{
		_pause = true;
	}

	public void Resume()
	{
		_pause = false;
	}

	public void Stop()
	{
		_play = false;
		_pause = false;
		StopCoroutine("UpdateClip");
	}

	public void Reverse(bool value)
	{
		_reverse = value;
	}

	void LoopCheck()
	{
		if (!_loop)
		{
			Stop();
		}
	}

	IEnumerator UpdateClip()
	{
		// Playback always restarts from the first frame, or from the last frame when reversed.
		ClipCount = 0;

		if (_reverse)
		{
			ClipCount = ClipLength - 1;
		}

		_target.sprite = _sprites[ClipCount];

		while (_play)
		{
			if (_pause)
			{
				yield return null;
				continue;
			}

			if (_reverse)
			{
				--ClipCount;

				if (ClipCount < 0)
				{
					// On a wrap, a non-looping clip stops, but the reset frame is still assigned
					// first. Example: with 4 frames played forward, it shows 0, 1, 2, 3 and then
					// ends showing 0.
					LoopCheck();
					ClipCount = ClipLength - 1;
				}
			}

			else
			{
				++ClipCount;

				if (ClipCount >= ClipLength)
				{
					LoopCheck();
					ClipCount = 0;
				}
			}

			_target.sprite = _sprites[ClipCount];
			yield return new WaitForSeconds(_speed);
		}
	}
}
