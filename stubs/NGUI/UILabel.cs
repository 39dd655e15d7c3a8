// Stand-in for NGUI (UILabel, UIFont, NGUIText): the text and font settings kept as state, sizes estimated, nothing drawn.
using System;
using System.Text;
using UnityEngine;

public class UIFont : MonoBehaviour
{
}

public static class NGUIText
{
	public enum Alignment
	{
		Automatic,
		Left,
		Center,
		Right,
		Justified,
	}

	/// <summary>
	/// Settings of the label measured last, as NGUI leaves them after a label's text is processed.
	/// </summary>
	internal static int fontSize = 16;
	internal static int spacingX = 0;
	internal static int spacingY = 0;

	/// <summary>
	/// Estimated size of text printed without wrapping: an ASCII character is half the font size
	/// wide, any other character the full font size; [bbcode] tags take no room.
	/// </summary>
	public static Vector2 CalculatePrintedSize(string text)
	{
		if (string.IsNullOrEmpty(text))
		{
			return Vector2.zero;
		}
		string[] lines = StripSymbols(text).Split('\n');
		float maxWidth = 0f;
		for (int i = 0; i < lines.Length; i++)
		{
			float w = LineWidth(lines[i]);
			if (w > maxWidth)
			{
				maxWidth = w;
			}
		}
		return new Vector2(maxWidth, lines.Length * fontSize + (lines.Length - 1) * spacingY);
	}

	internal static float LineWidth(string line)
	{
		float w = 0f;
		for (int c = 0; c < line.Length; c++)
		{
			w += (line[c] < 128 ? fontSize * 0.5f : fontSize) + spacingX;
		}
		return w;
	}

	/// <summary>
	/// Number of lines the text takes when wrapped at the given width.
	/// </summary>
	internal static int WrappedLineCount(string text, float width)
	{
		string[] lines = StripSymbols(text).Split('\n');
		int count = 0;
		for (int i = 0; i < lines.Length; i++)
		{
			float w = LineWidth(lines[i]);
			int n = width > 0f ? Mathf.CeilToInt(w / width) : 1;
			count += Mathf.Max(n, 1);
		}
		return count;
	}

	/// <summary>
	/// The text without NGUI's [bbcode] tags ([ff0000], [-], [b], [/b], [url=...] ...).
	/// </summary>
	internal static string StripSymbols(string text)
	{
		if (text == null)
		{
			return null;
		}
		StringBuilder sb = new StringBuilder(text.Length);
		for (int i = 0; i < text.Length; i++)
		{
			if (text[i] == '[')
			{
				int close = text.IndexOf(']', i + 1);
				if (close > i && IsTag(text.Substring(i + 1, close - i - 1)))
				{
					i = close;
					continue;
				}
			}
			sb.Append(text[i]);
		}
		return sb.ToString();
	}

	static bool IsTag(string s)
	{
		if (s == "-" || s == "b" || s == "/b" || s == "i" || s == "/i" || s == "u" || s == "/u" || s == "s" || s == "/s"
			|| s == "sub" || s == "/sub" || s == "sup" || s == "/sup" || s == "c" || s == "/c" || s == "/url" || s.StartsWith("url="))
		{
			return true;
		}
		if (s.Length != 6 && s.Length != 8)
		{
			return false;
		}
		for (int i = 0; i < s.Length; i++)
		{
			if (!Uri.IsHexDigit(s[i]))
			{
				return false;
			}
		}
		return true;
	}
}

public class UILabel : UIWidget
{
	public enum Overflow
	{
		ShrinkContent,
		ClampContent,
		ResizeFreely,
		ResizeHeight,
	}

	[SerializeField] string mText = "";
	[SerializeField] UIFont mFont;
	[SerializeField] Font mTrueTypeFont;
	[SerializeField] int mFontSize = 16;
	[SerializeField] int mSpacingX = 0;
	[SerializeField] int mSpacingY = 0;
	[SerializeField] Overflow mOverflow = Overflow.ShrinkContent;
	[SerializeField] NGUIText.Alignment mAlignment = NGUIText.Alignment.Automatic;

	/// <summary>
	/// The text as set, [bbcode] included.
	/// </summary>
	public string text
	{
		get { return mText; }
		set
		{
			mText = value != null ? value : "";
			UpdateSize();
		}
	}

	public UIFont bitmapFont
	{
		get { return mFont; }
		set { mFont = value; }
	}

	public Font trueTypeFont
	{
		get { return mTrueTypeFont; }
		set { mTrueTypeFont = value; }
	}

	public int fontSize
	{
		get { return mFontSize; }
		set
		{
			mFontSize = Mathf.Clamp(value, 0, 256);
			UpdateSize();
		}
	}

	public int spacingX
	{
		get { return mSpacingX; }
		set { mSpacingX = value; }
	}

	public int spacingY
	{
		get { return mSpacingY; }
		set { mSpacingY = value; }
	}

	public Overflow overflowMethod
	{
		get { return mOverflow; }
		set
		{
			mOverflow = value;
			UpdateSize();
		}
	}

	public NGUIText.Alignment alignment
	{
		get { return mAlignment; }
		set { mAlignment = value; }
	}

	/// <summary>
	/// The text as it would be printed: the [bbcode] left in, as NGUI keeps it; also makes this
	/// label's settings the current NGUIText ones.
	/// </summary>
	public string processedText
	{
		get
		{
			UpdateNGUIText();
			return mText;
		}
	}

	public Vector2 printedSize
	{
		get
		{
			UpdateNGUIText();
			Vector2 size = NGUIText.CalculatePrintedSize(mText);
			if (mOverflow != Overflow.ResizeFreely && size.x > mWidth)
			{
				int lines = NGUIText.WrappedLineCount(mText, mWidth);
				size = new Vector2(mWidth, lines * mFontSize + (lines - 1) * mSpacingY);
			}
			return size;
		}
	}

	public override void MakePixelPerfect()
	{
		UpdateSize();
	}

	void UpdateNGUIText()
	{
		NGUIText.fontSize = mFontSize;
		NGUIText.spacingX = mSpacingX;
		NGUIText.spacingY = mSpacingY;
	}

	/// <summary>
	/// ResizeFreely fits the widget to the text, ResizeHeight fits the height to the wrapped text.
	/// </summary>
	void UpdateSize()
	{
		if (mOverflow == Overflow.ResizeFreely)
		{
			UpdateNGUIText();
			Vector2 size = NGUIText.CalculatePrintedSize(mText);
			SetDimensions(Mathf.CeilToInt(size.x), Mathf.CeilToInt(size.y));
		}
		else if (mOverflow == Overflow.ResizeHeight)
		{
			UpdateNGUIText();
			int lines = NGUIText.WrappedLineCount(mText, mWidth);
			height = Mathf.CeilToInt(lines * mFontSize + (lines - 1) * mSpacingY);
		}
	}
}
