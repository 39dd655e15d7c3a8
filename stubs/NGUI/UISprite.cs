// Stand-in for NGUI (UISprite, UIAtlas, UISpriteData, UITexture): sprite/atlas/texture choices kept as state, nothing drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class UISpriteData
{
	public string name = "Sprite";
	public int width = 0;
	public int height = 0;
}

public class UIAtlas : MonoBehaviour
{
	[SerializeField] List<UISpriteData> mSprites = new List<UISpriteData>();

	public List<UISpriteData> spriteList
	{
		get { return mSprites; }
		set { mSprites = value; }
	}

	/// <summary>
	/// The named sprite of the atlas, or null. An atlas's sprite table comes with its prefab,
	/// which is not here: while the table holds no real entries, a name it lacks gets a blank
	/// entry (a placeholder for the prefab's data).
	/// </summary>
	public UISpriteData GetSprite(string name)
	{
		if (string.IsNullOrEmpty(name))
		{
			return null;
		}
		for (int i = 0; i < mSprites.Count; i++)
		{
			if (mSprites[i] != null && mSprites[i].name == name)
			{
				return mSprites[i];
			}
		}
		if (mSprites.Count == mPlaceholders.Count)
		{
			UISpriteData blank = new UISpriteData();
			blank.name = name;
			mSprites.Add(blank);
			mPlaceholders.Add(name);
			return blank;
		}
		return null;
	}

	[NonSerialized] List<string> mPlaceholders = new List<string>();
}

public class UISprite : UIWidget
{
	public enum Flip
	{
		Nothing,
		Horizontally,
		Vertically,
		Both,
	}

	[SerializeField] UIAtlas mAtlas;
	[SerializeField] string mSpriteName;
	[SerializeField] Flip mFlip = Flip.Nothing;
	[SerializeField] float mFillAmount = 1f;

	bool mShowInGray;

	public UIAtlas atlas
	{
		get { return mAtlas; }
		set { mAtlas = value; }
	}

	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}

	public Flip flip
	{
		get { return mFlip; }
		set { mFlip = value; }
	}

	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}

	/// <summary>
	/// The client's addition to NGUI: draws the sprite greyed out (a grey shader in the game).
	/// </summary>
	public bool ShowInGray
	{
		get { return mShowInGray; }
		set { mShowInGray = value; }
	}

	public UISpriteData GetAtlasSprite()
	{
		return mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null;
	}

	/// <summary>
	/// Sizes the widget to its sprite's size in the atlas, when the atlas gives one.
	/// </summary>
	public override void MakePixelPerfect()
	{
		UISpriteData sp = GetAtlasSprite();
		if (sp != null && sp.width > 0 && sp.height > 0)
		{
			SetDimensions(sp.width, sp.height);
		}
	}
}

public class UITexture : UIWidget
{
	[SerializeField] Texture mTexture;
	[SerializeField] Material mMat;
	[SerializeField] Shader mShader;

	public Texture mainTexture
	{
		get { return mTexture; }
		set { mTexture = value; }
	}

	public Material material
	{
		get { return mMat; }
		set { mMat = value; }
	}

	public Shader shader
	{
		get { return mShader; }
		set { mShader = value; }
	}

	/// <summary>
	/// Sizes the widget to the texture's pixel size.
	/// </summary>
	public override void MakePixelPerfect()
	{
		if (mTexture != null && mTexture.width > 0 && mTexture.height > 0)
		{
			SetDimensions(mTexture.width, mTexture.height);
		}
	}
}
