// Stand-in for the NGUI add-on UISpriteFrameAnimation: steps a UISprite through its frame names, then calls OnEndAnimation.
using System;
using UnityEngine;

public class UISpriteFrameAnimation : MonoBehaviour
{
	public string[] frames = new string[0];
	public int framesPerSecond = 20;
	public bool loop = false;

	public Action OnEndAnimation;

	float mTime = 0f;
	int mIndex = 0;
	bool mPlaying = true;

	/// <summary>
	/// Back to the first frame, playing.
	/// </summary>
	public void Reset()
	{
		mTime = 0f;
		mIndex = 0;
		mPlaying = true;
		ShowFrame();
	}

	void Update()
	{
		if (!mPlaying)
		{
			return;
		}
		mTime += Time.deltaTime;
		float frameTime = framesPerSecond > 0 ? 1f / framesPerSecond : 0f;
		while (mPlaying && mTime >= frameTime)
		{
			mTime -= frameTime;
			if (mIndex + 1 < frames.Length)
			{
				mIndex++;
				ShowFrame();
			}
			else if (loop && frames.Length > 0)
			{
				mIndex = 0;
				ShowFrame();
			}
			else
			{
				mPlaying = false;
				if (OnEndAnimation != null)
				{
					OnEndAnimation();
				}
			}
			if (frameTime <= 0f)
			{
				break;
			}
		}
	}

	void ShowFrame()
	{
		UISprite sprite = GetComponent<UISprite>();
		if (sprite != null && mIndex < frames.Length)
		{
			sprite.spriteName = frames[mIndex];
		}
	}
}
