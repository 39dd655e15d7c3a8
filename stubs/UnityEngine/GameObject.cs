// Stand-in for UnityEngine.GameObject: components, activation, Find, messages; placeholder content for scene/prefab lookups.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1
	}

	public enum PrimitiveType
	{
		Sphere = 0,
		Capsule = 1,
		Cylinder = 2,
		Cube = 3,
		Plane = 4,
		Quad = 5
	}

	public sealed class GameObject : Object
	{
		internal List<Component> m_Components = new List<Component>();
		internal Transform m_Transform;
		internal bool m_ActiveSelf = true;
		internal bool m_IsAsset;
		internal bool m_Placeholder;
		// Names a placeholder does not hold (the code adds them itself): lookups do not make these.
		internal List<string> m_Absent;
		internal bool m_DontDestroyOnLoad;
		string m_Tag = "Untagged";
		int m_Layer;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			m_IsAsset = EngineRuntime.s_CreatingAssets > 0;
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			if (!m_IsAsset)
			{
				EngineRuntime.RegisterGameObject(this);
			}
		}

		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (Type t in components)
			{
				AddComponent(t);
			}
		}

		public Transform transform
		{
			get { return m_Transform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public string tag
		{
			get { return m_Tag; }
			set { m_Tag = value; }
		}

		public int layer
		{
			get { return m_Layer; }
			set { m_Layer = value; }
		}

		public bool CompareTag(string tag)
		{
			return m_Tag == tag;
		}

		// ---- activation ----

		public bool activeSelf
		{
			get { return m_ActiveSelf; }
		}

		public bool activeInHierarchy
		{
			get
			{
				Transform t = m_Transform;
				while (t != null)
				{
					if (!t.m_GameObject.m_ActiveSelf)
					{
						return false;
					}
					t = t.m_Parent;
				}
				return true;
			}
		}

		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		public void SetActive(bool value)
		{
			if (m_Destroyed || m_ActiveSelf == value)
			{
				return;
			}
			m_ActiveSelf = value;
			EngineRuntime.RefreshTree(this);
		}

		public void SetActiveRecursively(bool state)
		{
			foreach (Transform t in m_Transform.SubtreeSnapshot())
			{
				t.m_GameObject.m_ActiveSelf = state;
			}
			EngineRuntime.RefreshTree(this);
		}

		// ---- components ----

		// Unity 4 shortcut properties (GetComponent of that type)
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		public void SampleAnimation(AnimationClip clip, float time)
		{
		}

		public Component AddComponent(string className)
		{
			return AddComponent(EngineRuntime.FindComponentType(className));
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			return EngineRuntime.AddComponent(this, componentType, true);
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
			{
				if (c.IsLiveObject && type.IsInstanceOfType(c))
				{
					return c;
				}
			}
			if (m_Placeholder && !m_Destroyed && EngineRuntime.CanAddForPlaceholder(type) && (m_Absent == null || !m_Absent.Contains(type.Name)))
			{
				return EngineRuntime.AddComponent(this, type, true);
			}
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in m_Components)
			{
				if (c.IsLiveObject && (c.GetType().Name == type || c.GetType().FullName == type))
				{
					return c;
				}
			}
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in m_Components)
			{
				if (c.IsLiveObject && c is T)
				{
					list.Add((T)(object)c);
				}
			}
			return list.ToArray();
		}

		public Component[] GetComponents(Type type)
		{
			List<Component> list = new List<Component>();
			foreach (Component c in m_Components)
			{
				if (c.IsLiveObject && type.IsInstanceOfType(c))
				{
					list.Add(c);
				}
			}
			return list.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			return (T)(object)GetComponentInChildren(typeof(T), false);
		}

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			return (T)(object)GetComponentInChildren(typeof(T), includeInactive);
		}

		public Component GetComponentInChildren(Type type)
		{
			return GetComponentInChildren(type, false);
		}

		public Component GetComponentInChildren(Type type, bool includeInactive)
		{
			foreach (Transform t in m_Transform.SubtreeSnapshot())
			{
				GameObject go = t.m_GameObject;
				if (!includeInactive && !go.activeInHierarchy)
				{
					continue;
				}
				foreach (Component c in go.m_Components)
				{
					if (c.IsLiveObject && type.IsInstanceOfType(c))
					{
						return c;
					}
				}
			}
			if (m_Placeholder && !m_Destroyed && EngineRuntime.CanAddForPlaceholder(type) && (m_Absent == null || !m_Absent.Contains(type.Name)))
			{
				return EngineRuntime.AddComponent(this, type, true);
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			foreach (Component c in GetComponentsInChildren(typeof(T), includeInactive))
			{
				list.Add((T)(object)c);
			}
			return list.ToArray();
		}

		public Component[] GetComponentsInChildren(Type type)
		{
			return GetComponentsInChildren(type, false);
		}

		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			List<Component> list = new List<Component>();
			foreach (Transform t in m_Transform.SubtreeSnapshot())
			{
				GameObject go = t.m_GameObject;
				if (!includeInactive && !go.activeInHierarchy)
				{
					continue;
				}
				foreach (Component c in go.m_Components)
				{
					if (c.IsLiveObject && type.IsInstanceOfType(c))
					{
						list.Add(c);
					}
				}
			}
			return list.ToArray();
		}

		public T GetComponentInParent<T>()
		{
			return (T)(object)GetComponentInParent(typeof(T));
		}

		public Component GetComponentInParent(Type type)
		{
			Transform t = m_Transform;
			while (t != null)
			{
				if (t.m_GameObject.activeInHierarchy)
				{
					foreach (Component c in t.m_GameObject.m_Components)
					{
						if (c.IsLiveObject && type.IsInstanceOfType(c))
						{
							return c;
						}
					}
				}
				t = t.m_Parent;
			}
			return null;
		}

		public T[] GetComponentsInParent<T>()
		{
			return GetComponentsInParent<T>(false);
		}

		public T[] GetComponentsInParent<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			Transform t = m_Transform;
			while (t != null)
			{
				if (includeInactive || t.m_GameObject.activeInHierarchy)
				{
					foreach (Component c in t.m_GameObject.m_Components)
					{
						if (c.IsLiveObject && c is T)
						{
							list.Add((T)(object)c);
						}
					}
				}
				t = t.m_Parent;
			}
			return list.ToArray();
		}

		// ---- messages ----

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = EngineRuntime.SendMessageTo(this, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		public void BroadcastMessage(string methodName)
		{
			BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void BroadcastMessage(string methodName, object parameter)
		{
			BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver);
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options)
		{
			BroadcastMessage(methodName, null, options);
		}

		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			bool received = false;
			foreach (Transform t in m_Transform.SubtreeSnapshot())
			{
				if (EngineRuntime.SendMessageTo(t.m_GameObject, methodName, parameter))
				{
					received = true;
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
			}
		}

		public void SendMessageUpwards(string methodName)
		{
			SendMessageUpwards(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessageUpwards(string methodName, object value)
		{
			SendMessageUpwards(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessageUpwards(string methodName, SendMessageOptions options)
		{
			SendMessageUpwards(methodName, null, options);
		}

		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			Transform t = m_Transform;
			while (t != null)
			{
				Transform parent = t.m_Parent;
				if (EngineRuntime.SendMessageTo(t.m_GameObject, methodName, value))
				{
					received = true;
				}
				t = parent;
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessageUpwards " + methodName + " has no receiver!");
			}
		}

		// ---- static finding ----

		public static GameObject Find(string name)
		{
			return EngineRuntime.FindByPath(name);
		}

		public static GameObject FindWithTag(string tag)
		{
			return FindGameObjectWithTag(tag);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in EngineRuntime.SceneObjectsSnapshot())
			{
				if (go.activeInHierarchy && go.m_Tag == tag)
				{
					return go;
				}
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in EngineRuntime.SceneObjectsSnapshot())
			{
				if (go.activeInHierarchy && go.m_Tag == tag)
				{
					list.Add(go);
				}
			}
			return list.ToArray();
		}
	}
}
