// Stand-in for NGUI (UICamera, MouseOrTouch, UIEventListener): the event state of a touch, and the per-object event delegates.
using UnityEngine;

/// <summary>
/// One touch (or the mouse) as NGUI tracks it.
/// </summary>
public class MouseOrTouch
{
	public Vector2 pos;
	public Vector2 delta;
	public GameObject current;
	public GameObject pressed;
}

public class UICamera : MonoBehaviour
{
	public delegate void OnScreenResize();

	public static OnScreenResize onScreenResize;

	public static UICamera current = null;
	public static Camera currentCamera = null;
	public static MouseOrTouch currentTouch = null;
	public static int currentTouchID = -100;
	public static Vector2 lastTouchPosition = Vector2.zero;
	public static GameObject hoveredObject;
	public static GameObject selectedObject;
	public static int touchCount = 0;

	public bool allowMultiTouch = true;

	/// <summary>
	/// Sends an event message to the object if it is active, as NGUI does for every event.
	/// </summary>
	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (go != null && go.activeInHierarchy)
		{
			go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// Delivers one tap on the object the way NGUI does after its raycast hits it: the touch state
	/// is set, then OnPress(true), OnSelect(true), OnPress(false) and OnClick are sent. An object
	/// that is inactive or whose collider is switched off takes no tap (the raycast would miss it);
	/// returns whether the tap was delivered.
	/// </summary>
	public static bool Tap(GameObject go, Vector2 pos)
	{
		if (go == null || !go.activeInHierarchy)
		{
			return false;
		}
		Collider col = go.GetComponent<Collider>();
		if (col != null && !col.enabled)
		{
			return false;
		}
		MouseOrTouch touch = new MouseOrTouch();
		touch.pos = pos;
		touch.current = go;
		touch.pressed = go;
		currentTouch = touch;
		currentTouchID = 0;
		touchCount = 1;
		lastTouchPosition = pos;
		hoveredObject = go;
		GameObject previous = selectedObject;
		if (previous != go)
		{
			if (previous != null)
			{
				Notify(previous, "OnSelect", false);
			}
			selectedObject = go;
		}
		Notify(go, "OnPress", true);
		if (previous != go)
		{
			Notify(go, "OnSelect", true);
		}
		Notify(go, "OnPress", false);
		Notify(go, "OnClick", null);
		touchCount = 0;
		currentTouch = null;
		currentTouchID = -100;
		return true;
	}
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);
	public delegate void VectorDelegate(GameObject go, Vector2 delta);

	public VoidDelegate onClick;
	public BoolDelegate onHover;
	public BoolDelegate onPress;
	public VectorDelegate onDrag;

	void OnClick()
	{
		if (onClick != null)
		{
			onClick(gameObject);
		}
	}

	void OnHover(bool isOver)
	{
		if (onHover != null)
		{
			onHover(gameObject, isOver);
		}
	}

	void OnPress(bool isPressed)
	{
		if (onPress != null)
		{
			onPress(gameObject, isPressed);
		}
	}

	void OnDrag(Vector2 delta)
	{
		if (onDrag != null)
		{
			onDrag(gameObject, delta);
		}
	}

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null)
		{
			listener = go.AddComponent<UIEventListener>();
		}
		return listener;
	}
}
