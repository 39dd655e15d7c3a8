// Stand-in for UnityEngine.Object: Unity's null semantics, Destroy (deferred), Instantiate (tree copy), Find.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum HideFlags
	{
		None = 0,
		HideInHierarchy = 1,
		HideInInspector = 2,
		DontSaveInEditor = 4,
		NotEditable = 8,
		DontSaveInBuild = 16,
		DontUnloadUnusedAsset = 32,
		DontSave = 52,
		HideAndDontSave = 61
	}

	public class Object
	{
		static int s_NextInstanceID = 1;

		string m_Name = "";
		int m_InstanceID;
		internal bool m_Destroyed;
		internal bool m_DestroyPending;
		internal bool m_Destroying;

		public Object()
		{
			m_InstanceID = s_NextInstanceID++;
		}

		public string name
		{
			get
			{
				Component c = this as Component;
				if (c != null && c.m_GameObject != null)
				{
					return c.m_GameObject.name;
				}
				return m_Name;
			}
			set
			{
				Component c = this as Component;
				if (c != null && c.m_GameObject != null)
				{
					c.m_GameObject.name = value;
					return;
				}
				m_Name = value;
			}
		}

		public HideFlags hideFlags { get; set; }

		public int GetInstanceID()
		{
			return m_InstanceID;
		}

		internal void NewInstanceID()
		{
			m_InstanceID = s_NextInstanceID++;
		}

		internal Object CloneAsset()
		{
			Object o = (Object)MemberwiseClone();
			o.NewInstanceID();
			o.m_Destroyed = false;
			o.m_DestroyPending = false;
			o.m_Destroying = false;
			o.m_Name = m_Name + "(Clone)";
			return o;
		}

		internal bool IsLiveObject
		{
			get { return !m_Destroyed; }
		}

		public override bool Equals(object other)
		{
			if (other != null && !(other is Object))
			{
				return false;
			}
			return CompareBaseObjects(this, (Object)other);
		}

		public override int GetHashCode()
		{
			return m_InstanceID;
		}

		public override string ToString()
		{
			// This reads the field rather than the name property, so a component prints its own
			// stored name and not its GameObject's. In Unity a component shows the GameObject's
			// name.
			return m_Name + " (" + GetType().FullName + ")";
		}

		static bool CompareBaseObjects(Object a, Object b)
		{
			bool aNull = ((object)a) == null || a.m_Destroyed;
			bool bNull = ((object)b) == null || b.m_Destroyed;
			if (aNull && bNull)
			{
				return true;
			}
			if (aNull || bNull)
			{
				return false;
			}
			return ReferenceEquals(a, b);
		}

		public static implicit operator bool(Object exists)
		{
			return ((object)exists) != null && !exists.m_Destroyed;
		}

		public static bool operator ==(Object x, Object y)
		{
			return CompareBaseObjects(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !CompareBaseObjects(x, y);
		}

		// ---- destruction ----

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if (((object)obj) == null || obj.m_Destroyed)
			{
				return;
			}
			EngineRuntime.ScheduleDestroy(obj, t);
		}

		public static void DestroyImmediate(Object obj)
		{
			DestroyImmediate(obj, false);
		}

		/// <summary>
		/// allowDestroyingAssets is ignored in this stub, so any object can be destroyed here.
		/// Unity refuses to destroy an asset unless this flag is true.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
		{
			if (((object)obj) == null || obj.m_Destroyed)
			{
				return;
			}
			EngineRuntime.DestroyNow(obj);
		}

		public static void DestroyObject(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void DestroyObject(Object obj, float t)
		{
			Destroy(obj, t);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			if (((object)target) == null)
			{
				return;
			}
			GameObject go = target as GameObject;
			Component c = target as Component;
			if (c != null)
			{
				go = c.gameObject;
			}
			if (go != null)
			{
				go.transform.root.gameObject.m_DontDestroyOnLoad = true;
			}
		}

		// ---- instantiation ----

		public static Object Instantiate(Object original)
		{
			return EngineRuntime.Clone(original, null, false, Vector3.zero, Quaternion.identity);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return EngineRuntime.Clone(original, null, true, position, rotation);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)EngineRuntime.Clone(original, null, false, Vector3.zero, Quaternion.identity);
		}

		// ---- finding ----

		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> result = new List<Object>();
			foreach (GameObject go in EngineRuntime.SceneObjectsSnapshot())
			{
				if (!go.activeInHierarchy)
				{
					continue;
				}
				if (type.IsInstanceOfType(go))
				{
					result.Add(go);
				}
				foreach (Component c in go.m_Components)
				{
					if (c.IsLiveObject && type.IsInstanceOfType(c))
					{
						result.Add(c);
					}
				}
			}
			return result.ToArray();
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			Object[] all = FindObjectsOfType(typeof(T));
			T[] result = new T[all.Length];
			for (int i = 0; i < all.Length; i++)
			{
				result[i] = (T)all[i];
			}
			return result;
		}
	}
}
