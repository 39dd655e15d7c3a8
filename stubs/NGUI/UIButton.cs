// Stand-in for NGUI (UIButton, UIToggle, UIInput, UIProgressBar, UISlider): the controls' state and their event lists.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public static UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();

	public Color defaultColor = Color.white;
	public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
	public Color disabledColor = Color.grey;

	[SerializeField] string mNormalSprite;

	bool mEnabled = true;

	/// <summary>
	/// Whether the button takes taps: switching it off switches off its collider, as NGUI does,
	/// so the tap never reaches it.
	/// </summary>
	public bool isEnabled
	{
		get
		{
			if (!enabled)
			{
				return false;
			}
			Collider col = GetComponent<Collider>();
			return col != null ? col.enabled : mEnabled;
		}
		set
		{
			Collider col = GetComponent<Collider>();
			if (col != null)
			{
				col.enabled = value;
			}
			else
			{
				mEnabled = value;
			}
			if (value)
			{
				SetSprite(mNormalSprite);
			}
		}
	}

	/// <summary>
	/// The sprite shown in the normal state; setting it shows it at once while the button is
	/// enabled.
	/// </summary>
	public string normalSprite
	{
		get
		{
			if (string.IsNullOrEmpty(mNormalSprite))
			{
				UISprite sp = GetComponent<UISprite>();
				if (sp != null)
				{
					mNormalSprite = sp.spriteName;
				}
			}
			return mNormalSprite;
		}
		set
		{
			mNormalSprite = value;
			if (isEnabled)
			{
				SetSprite(value);
			}
		}
	}

	void SetSprite(string sp)
	{
		UISprite sprite = GetComponent<UISprite>();
		if (sprite != null && !string.IsNullOrEmpty(sp))
		{
			sprite.spriteName = sp;
		}
	}

	void OnClick()
	{
		if (current == null && isEnabled)
		{
			current = this;
			EventDelegate.Execute(onClick);
			current = null;
		}
	}
}

public class UIToggle : MonoBehaviour
{
	public static List<UIToggle> list = new List<UIToggle>();
	public static UIToggle current;

	public int group = 0;
	public UIWidget activeSprite;
	public bool startsActive = false;
	public bool optionCanBeNone = false;

	public List<EventDelegate> onChange = new List<EventDelegate>();

	bool mIsActive = true;
	bool mStarted = false;

	/// <summary>
	/// Whether the toggle is checked. In a group (group != 0) one that is checked can't be
	/// unchecked by itself unless optionCanBeNone; checking one unchecks the others of its group.
	/// </summary>
	public bool value
	{
		get { return mStarted ? mIsActive : startsActive; }
		set
		{
			if (!mStarted)
			{
				startsActive = value;
			}
			else if (group == 0 || value || optionCanBeNone)
			{
				Set(value, true);
			}
		}
	}

	void OnEnable()
	{
		list.Add(this);
	}

	void OnDisable()
	{
		list.Remove(this);
	}

	void Start()
	{
		if (mStarted)
		{
			return;
		}
		mIsActive = !startsActive;
		mStarted = true;
		Set(startsActive, true);
	}

	void OnClick()
	{
		if (enabled)
		{
			value = !value;
		}
	}

	void Set(bool state, bool notify)
	{
		if (mIsActive == state)
		{
			return;
		}
		if (group != 0 && state)
		{
			UIToggle[] others = list.ToArray();
			for (int i = 0; i < others.Length; i++)
			{
				if (others[i] != this && others[i].group == group)
				{
					others[i].Set(false, notify);
				}
			}
		}
		mIsActive = state;
		if (activeSprite != null)
		{
			activeSprite.alpha = state ? 1f : 0f;
		}
		if (notify && current == null)
		{
			UIToggle tmp = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = tmp;
		}
	}
}

public class UIInput : MonoBehaviour
{
	public static UIInput current;

	public UILabel label;
	public int characterLimit = 0;

	public List<EventDelegate> onSubmit = new List<EventDelegate>();
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] string mValue = "";
	string mDefaultText = "";

	/// <summary>
	/// The typed text; a change fires onChange. The label shows the text, or the default text
	/// while the text is empty.
	/// </summary>
	public string value
	{
		get { return mValue; }
		set
		{
			string v = value != null ? value : "";
			if (characterLimit > 0 && v.Length > characterLimit)
			{
				v = v.Substring(0, characterLimit);
			}
			if (mValue != v)
			{
				mValue = v;
				UpdateLabel();
				UIInput tmp = current;
				current = this;
				EventDelegate.Execute(onChange);
				current = tmp;
			}
			else
			{
				UpdateLabel();
			}
		}
	}

	public string defaultText
	{
		get { return mDefaultText; }
		set
		{
			mDefaultText = value != null ? value : "";
			UpdateLabel();
		}
	}

	/// <summary>
	/// What pressing Enter does: fires onSubmit with this input as UIInput.current.
	/// </summary>
	public void Submit()
	{
		if (current == null)
		{
			current = this;
			EventDelegate.Execute(onSubmit);
			current = null;
		}
	}

	void UpdateLabel()
	{
		if (label != null)
		{
			label.text = string.IsNullOrEmpty(mValue) ? mDefaultText : mValue;
		}
	}
}

public class UIProgressBar : MonoBehaviour
{
	public static UIProgressBar current;

	public UIWidget foregroundWidget;

	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] float mValue = 1f;

	/// <summary>
	/// The fill, 0 to 1; a change fires onChange.
	/// </summary>
	public float value
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (mValue != v)
			{
				mValue = v;
				if (current == null)
				{
					current = this;
					EventDelegate.Execute(onChange);
					current = null;
				}
			}
		}
	}
}

public class UISlider : UIProgressBar
{
}
