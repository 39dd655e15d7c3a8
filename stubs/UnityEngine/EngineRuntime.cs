// Stand-in for Unity's player loop: object registry, lifecycle messages, coroutines, Invoke timers, Destroy, Instantiate, scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal sealed class TypeMessages
	{
		public MethodInfo Awake;
		public MethodInfo Start;
		public MethodInfo Update;
		public MethodInfo LateUpdate;
		public MethodInfo FixedUpdate;
		public MethodInfo OnEnable;
		public MethodInfo OnDisable;
		public MethodInfo OnDestroy;
		public MethodInfo OnApplicationPause;
		public MethodInfo OnLevelWasLoaded;
		public MethodInfo OnApplicationQuit;
		public Dictionary<string, MethodInfo> ByName = new Dictionary<string, MethodInfo>();
	}

	internal sealed class InvokeEntry
	{
		public MonoBehaviour Owner;
		public string Name;
		public float Time;
		public float Rate;
		public bool Cancelled;
	}

	internal static class EngineRuntime
	{
		internal static int s_CreatingAssets;
		internal static int s_SuspendActivation;
		internal static bool s_InFrame;
		internal static bool s_InEndOfFrame;

		static List<GameObject> s_SceneObjects = new List<GameObject>();
		static List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static List<Coroutine> s_Coroutines = new List<Coroutine>();
		static List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
		static List<Object> s_PendingDestroy = new List<Object>();
		static List<KeyValuePair<Object, float>> s_TimedDestroy = new List<KeyValuePair<Object, float>>();
		static List<AsyncOperation> s_AsyncLoads = new List<AsyncOperation>();
		static string s_PendingLevel;
		static int s_PendingLevelIndex;
		static bool s_PendingAdditive;
		static bool s_HasPendingLevel;
		static Dictionary<Type, TypeMessages> s_Messages = new Dictionary<Type, TypeMessages>();
		static Dictionary<Type, FieldInfo[]> s_SerializedFields = new Dictionary<Type, FieldInfo[]>();
		static int s_FillDepth;

		// ---- registry ----

		internal static void RegisterGameObject(GameObject go)
		{
			s_SceneObjects.Add(go);
		}

		internal static GameObject[] SceneObjectsSnapshot()
		{
			List<GameObject> list = new List<GameObject>(s_SceneObjects.Count);
			foreach (GameObject go in s_SceneObjects)
			{
				if (!go.m_Destroyed && !go.m_IsAsset)
				{
					list.Add(go);
				}
			}
			return list.ToArray();
		}

		internal static List<GameObject> RootObjects()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in s_SceneObjects)
			{
				if (!go.m_Destroyed && !go.m_IsAsset && go.m_Transform.m_Parent == null)
				{
					list.Add(go);
				}
			}
			return list;
		}

		internal static int RootIndex(GameObject go)
		{
			return RootObjects().IndexOf(go);
		}

		// ---- reflection caches ----

		internal static TypeMessages GetMessages(Type type)
		{
			TypeMessages m;
			if (s_Messages.TryGetValue(type, out m))
			{
				return m;
			}
			m = new TypeMessages();
			m.Awake = FindMethod(type, "Awake", 0);
			m.Start = FindMethod(type, "Start", 0);
			m.Update = FindMethod(type, "Update", 0);
			m.LateUpdate = FindMethod(type, "LateUpdate", 0);
			m.FixedUpdate = FindMethod(type, "FixedUpdate", 0);
			m.OnEnable = FindMethod(type, "OnEnable", 0);
			m.OnDisable = FindMethod(type, "OnDisable", 0);
			m.OnDestroy = FindMethod(type, "OnDestroy", 0);
			m.OnApplicationPause = FindMethod(type, "OnApplicationPause", 1);
			m.OnLevelWasLoaded = FindMethod(type, "OnLevelWasLoaded", 1);
			m.OnApplicationQuit = FindMethod(type, "OnApplicationQuit", 0);
			s_Messages[type] = m;
			return m;
		}

		// Finds an instance method by name (public or not, up the type hierarchy) with the wanted argument count;
		// falls back to the other count (0 or 1) when only that exists.
		internal static MethodInfo FindMethod(Type type, string name, int argCount)
		{
			MethodInfo exact = null;
			MethodInfo other = null;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (mi.Name != name || mi.IsGenericMethodDefinition)
					{
						continue;
					}
					int n = mi.GetParameters().Length;
					if (n == argCount && exact == null)
					{
						exact = mi;
					}
					else if (n <= 1 && other == null)
					{
						other = mi;
					}
				}
				if (exact != null)
				{
					return exact;
				}
			}
			return other;
		}

		static MethodInfo FindMessageCached(Type type, string name, int argCount)
		{
			TypeMessages tm = GetMessages(type);
			string key = name + "/" + argCount;
			MethodInfo mi;
			if (!tm.ByName.TryGetValue(key, out mi))
			{
				mi = FindMethod(type, name, argCount);
				tm.ByName[key] = mi;
			}
			return mi;
		}

		internal static object Call(MonoBehaviour target, MethodInfo method, object arg, bool hasArg)
		{
			if (method == null)
			{
				return null;
			}
			object[] args = null;
			ParameterInfo[] ps = method.GetParameters();
			if (ps.Length == 1)
			{
				object a = hasArg ? arg : null;
				if (a == null && ps[0].ParameterType.IsValueType)
				{
					a = Activator.CreateInstance(ps[0].ParameterType);
				}
				args = new object[] { a };
			}
			try
			{
				return method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException != null ? e.InnerException : e);
			}
			catch (ArgumentException e)
			{
				Debug.LogException(e);
			}
			return null;
		}

		// ---- components and activation ----

		static Dictionary<string, Type> s_TypesByName = new Dictionary<string, Type>();

		internal static Type FindComponentType(string className)
		{
			Type found = null;
			if (className == null)
			{
				return null;
			}
			if (s_TypesByName.TryGetValue(className, out found))
			{
				return found;
			}
			foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try
				{
					types = asm.GetTypes();
				}
				catch (ReflectionTypeLoadException e)
				{
					types = e.Types;
				}
				foreach (Type t in types)
				{
					if (t != null && (t.Name == className || t.FullName == className) && typeof(Component).IsAssignableFrom(t))
					{
						found = t;
						break;
					}
				}
				if (found != null)
				{
					break;
				}
			}
			s_TypesByName[className] = found;
			if (found == null)
			{
				Debug.LogError("AddComponent: script '" + className + "' not found");
			}
			return found;
		}

		internal static bool CanAddForPlaceholder(Type type)
		{
			return typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !type.IsInterface && !type.ContainsGenericParameters
				&& type != typeof(Component) && type != typeof(Behaviour) && type != typeof(MonoBehaviour) && type != typeof(Transform);
		}

		internal static Component AddComponent(GameObject go, Type type, bool runMessages)
		{
			if (go == null || go.m_Destroyed || type == null)
			{
				return null;
			}
			if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type.IsInterface)
			{
				Debug.LogError("AddComponent asking for invalid type " + type.FullName);
				return null;
			}
			if (type == typeof(Transform))
			{
				return go.m_Transform;
			}
			if (type.IsDefined(typeof(DisallowMultipleComponent), true))
			{
				foreach (Component existing in go.m_Components)
				{
					if (existing.IsLiveObject && existing.GetType() == type)
					{
						Debug.LogWarning("Can't add component '" + type.Name + "' to " + go.name + " because it doesn't allow multiple instances of the same type.");
						return null;
					}
				}
			}
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				EnsureComponent(go, req.m_Type0);
				EnsureComponent(go, req.m_Type1);
				EnsureComponent(go, req.m_Type2);
			}
			Component c;
			try
			{
				c = (Component)Activator.CreateInstance(type, true);
			}
			catch (Exception e)
			{
				Debug.LogException(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e);
				return null;
			}
			c.m_GameObject = go;
			go.m_Components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && !go.m_IsAsset)
			{
				s_Behaviours.Add(mb);
			}
			if (go.m_Placeholder)
			{
				FillPlaceholderFields(c);
			}
			if (runMessages && mb != null)
			{
				RefreshBehaviour(mb);
			}
			return c;
		}

		static void EnsureComponent(GameObject go, Type type)
		{
			if (type == null || type == typeof(Transform))
			{
				return;
			}
			foreach (Component c in go.m_Components)
			{
				if (c.IsLiveObject && type.IsInstanceOfType(c))
				{
					return;
				}
			}
			if (!type.IsAbstract)
			{
				AddComponent(go, type, true);
			}
		}

		internal static void RefreshBehaviour(MonoBehaviour mb)
		{
			if (s_SuspendActivation > 0 || mb.m_Destroyed)
			{
				return;
			}
			GameObject go = mb.m_GameObject;
			if (go == null || go.m_IsAsset)
			{
				return;
			}
			bool goActive = !go.m_Destroyed && go.activeInHierarchy;
			if (goActive && !mb.m_Awoken)
			{
				mb.m_Awoken = true;
				Call(mb, GetMessages(mb.GetType()).Awake, null, false);
				goActive = !mb.m_Destroyed && !go.m_Destroyed && go.activeInHierarchy;
			}
			bool want = goActive && mb.m_Enabled && !mb.m_Destroying;
			if (want && !mb.m_ActiveEnabled)
			{
				mb.m_ActiveEnabled = true;
				Call(mb, GetMessages(mb.GetType()).OnEnable, null, false);
			}
			else if (!want && mb.m_ActiveEnabled)
			{
				mb.m_ActiveEnabled = false;
				Call(mb, GetMessages(mb.GetType()).OnDisable, null, false);
			}
			if (!goActive && mb.m_Running > 0)
			{
				StopAllCoroutines(mb);
			}
		}

		internal static void RefreshTree(GameObject root)
		{
			if (s_SuspendActivation > 0 || root == null || root.m_Destroyed || root.m_IsAsset)
			{
				return;
			}
			foreach (Transform t in root.m_Transform.SubtreeSnapshot())
			{
				foreach (Component c in t.m_GameObject.m_Components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && !mb.m_Destroyed)
					{
						RefreshBehaviour(mb);
					}
				}
			}
		}

		// ---- placeholders ----

		internal static GameObject CreatePlaceholder(string name, bool asset)
		{
			if (asset)
			{
				s_CreatingAssets++;
			}
			try
			{
				GameObject go = new GameObject(name);
				go.m_Placeholder = true;
				return go;
			}
			finally
			{
				if (asset)
				{
					s_CreatingAssets--;
				}
			}
		}

		internal static Transform CreatePlaceholderChild(Transform parent, string name)
		{
			GameObject go = CreatePlaceholder(name, parent.m_GameObject.m_IsAsset);
			go.layer = parent.m_GameObject.layer;
			go.m_Transform.SetParent(parent, false);
			return go.m_Transform;
		}

		internal static void MarkPlaceholder(GameObject go)
		{
			if (go == null)
			{
				return;
			}
			go.m_Placeholder = true;
			foreach (Component c in go.m_Components.ToArray())
			{
				FillPlaceholderFields(c);
			}
		}

		internal static void MarkAbsent(GameObject go, string childName)
		{
			if (go.m_Absent == null)
			{
				go.m_Absent = new List<string>();
			}
			go.m_Absent.Add(childName);
		}

		// Serialized fields: public or [SerializeField], not static/readonly/[NonSerialized], of script types (not the engine's own).
		internal static FieldInfo[] SerializedFields(Type type)
		{
			FieldInfo[] fields;
			if (s_SerializedFields.TryGetValue(type, out fields))
			{
				return fields;
			}
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				bool engineType = t.Assembly == typeof(Object).Assembly;
				if (t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(Transform))
				{
					break;
				}
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsLiteral || IsNonSerialized(f))
					{
						continue;
					}
					if (engineType || f.IsPublic || f.IsDefined(typeof(SerializeField), false))
					{
						list.Add(f);
					}
				}
			}
			fields = list.ToArray();
			s_SerializedFields[type] = fields;
			return fields;
		}

#pragma warning disable SYSLIB0050
		static bool IsNonSerialized(FieldInfo f)
		{
			return (f.Attributes & FieldAttributes.NotSerialized) != 0;
		}
#pragma warning restore SYSLIB0050

		static void FillPlaceholderFields(Component c)
		{
			if (s_FillDepth > 3 || c.GetType().Assembly == typeof(Object).Assembly)
			{
				return;
			}
			s_FillDepth++;
			try
			{
				foreach (FieldInfo f in SerializedFields(c.GetType()))
				{
					if (f.GetValue(c) != null)
					{
						continue;
					}
					object v = PlaceholderValue(c, f.FieldType, f.Name);
					if (v != null)
					{
						f.SetValue(c, v);
					}
				}
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
			finally
			{
				s_FillDepth--;
			}
		}

		static object PlaceholderValue(Component owner, Type type, string fieldName)
		{
			if (type == typeof(string))
			{
				return "";
			}
			if (type.IsArray)
			{
				return Array.CreateInstance(type.GetElementType(), 0);
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				return Activator.CreateInstance(type);
			}
			if (type == typeof(GameObject))
			{
				return PlaceholderChild(owner, fieldName).gameObject;
			}
			if (type == typeof(Transform))
			{
				return PlaceholderChild(owner, fieldName);
			}
			if (typeof(Component).IsAssignableFrom(type))
			{
				if (!CanAddForPlaceholder(type))
				{
					return null;
				}
				return PlaceholderChild(owner, fieldName).gameObject.GetComponent(type);
			}
			if (!typeof(Object).IsAssignableFrom(type) && type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && HasDefaultConstructor(type))
			{
				return Activator.CreateInstance(type, true);
			}
			if (typeof(Object).IsAssignableFrom(type))
			{
				if (type.IsAbstract || type == typeof(Object))
				{
					return null;
				}
				try
				{
					Object asset = (Object)Activator.CreateInstance(type, true);
					asset.name = fieldName;
					return asset;
				}
				catch (Exception)
				{
					return null;
				}
			}
			return null;
		}

		static Transform PlaceholderChild(Component owner, string name)
		{
			foreach (Transform t in owner.transform.m_Children)
			{
				if (t.name == name)
				{
					return t;
				}
			}
			return CreatePlaceholderChild(owner.transform, name);
		}

		// ---- finding ----

		internal static GameObject FindByPath(string path)
		{
			if (string.IsNullOrEmpty(path))
			{
				return null;
			}
			bool absolute = path[0] == '/';
			string[] parts = path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length == 0)
			{
				return null;
			}
			string rest = string.Join("/", parts, 1, parts.Length - 1);
			List<GameObject> candidates = new List<GameObject>();
			foreach (GameObject go in RootObjects())
			{
				if (go.name == parts[0])
				{
					candidates.Add(go);
				}
			}
			if (!absolute)
			{
				foreach (GameObject go in SceneObjectsSnapshot())
				{
					if (go.m_Transform.m_Parent != null && go.name == parts[0])
					{
						candidates.Add(go);
					}
				}
			}
			foreach (GameObject go in candidates)
			{
				if (!go.activeInHierarchy)
				{
					continue;
				}
				if (rest.Length == 0)
				{
					return go;
				}
				Transform t = go.m_Transform.Find(rest);
				if (t != null && t.m_GameObject.activeInHierarchy)
				{
					return t.m_GameObject;
				}
			}
			return null;
		}

		// ---- destruction ----

		internal static void ScheduleDestroy(Object obj, float t)
		{
			if (t > 0f)
			{
				s_TimedDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
				return;
			}
			if (obj.m_DestroyPending)
			{
				return;
			}
			obj.m_DestroyPending = true;
			s_PendingDestroy.Add(obj);
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.m_Destroyed || obj.m_Destroying)
			{
				return;
			}
			GameObject go = obj as GameObject;
			if (go != null)
			{
				DestroyGameObject(go);
				return;
			}
			if (obj is Transform)
			{
				Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
				return;
			}
			Component c = obj as Component;
			if (c != null)
			{
				DestroyComponent(c);
				return;
			}
			obj.m_Destroyed = true;
		}

		static void BeforeDestroy(MonoBehaviour mb)
		{
			mb.m_Destroying = true;
			if (mb.m_ActiveEnabled)
			{
				mb.m_ActiveEnabled = false;
				Call(mb, GetMessages(mb.GetType()).OnDisable, null, false);
			}
			if (mb.m_Running > 0)
			{
				StopAllCoroutines(mb);
			}
			CancelInvoke(mb, null);
			if (mb.m_Awoken)
			{
				Call(mb, GetMessages(mb.GetType()).OnDestroy, null, false);
			}
			if (mb.m_Running > 0)
			{
				StopAllCoroutines(mb);
			}
		}

		static void DestroyComponent(Component c)
		{
			c.m_Destroying = true;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				BeforeDestroy(mb);
			}
			if (c.m_GameObject != null)
			{
				c.m_GameObject.m_Components.Remove(c);
			}
			c.m_Destroyed = true;
		}

		static void DestroyGameObject(GameObject go)
		{
			List<Transform> subtree = go.m_Transform.SubtreeSnapshot();
			foreach (Transform t in subtree)
			{
				t.m_GameObject.m_Destroying = true;
			}
			foreach (Transform t in subtree)
			{
				foreach (Component c in t.m_GameObject.m_Components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && !mb.m_Destroyed && !mb.m_Destroying)
					{
						BeforeDestroy(mb);
					}
				}
			}
			Transform parent = go.m_Transform.m_Parent;
			if (parent != null)
			{
				parent.m_Children.Remove(go.m_Transform);
				go.m_Transform.m_Parent = null;
			}
			for (int i = subtree.Count - 1; i >= 0; i--)
			{
				GameObject g = subtree[i].m_GameObject;
				foreach (Component c in g.m_Components)
				{
					c.m_Destroyed = true;
				}
				g.m_Destroyed = true;
			}
		}

		internal static void ProcessDestroys()
		{
			if (s_TimedDestroy.Count > 0)
			{
				float now = Time.time;
				List<KeyValuePair<Object, float>> keep = new List<KeyValuePair<Object, float>>();
				foreach (KeyValuePair<Object, float> kv in s_TimedDestroy)
				{
					if (kv.Value <= now)
					{
						ScheduleDestroy(kv.Key, 0f);
					}
					else
					{
						keep.Add(kv);
					}
				}
				s_TimedDestroy = keep;
			}
			int guard = 0;
			while (s_PendingDestroy.Count > 0 && guard++ < 100)
			{
				Object[] batch = s_PendingDestroy.ToArray();
				s_PendingDestroy.Clear();
				foreach (Object o in batch)
				{
					DestroyNow(o);
				}
			}
		}

		static void Compact()
		{
			s_SceneObjects.RemoveAll(delegate(GameObject g) { return g.m_Destroyed; });
			s_Behaviours.RemoveAll(delegate(MonoBehaviour b) { return b.m_Destroyed; });
			s_Coroutines.RemoveAll(delegate(Coroutine c) { return c.m_Done; });
			s_Invokes.RemoveAll(delegate(InvokeEntry e) { return e.Cancelled || e.Owner.m_Destroyed; });
		}

		// ---- instantiation ----

		internal static Object Clone(Object original, Transform parent, bool setPose, Vector3 position, Quaternion rotation)
		{
			if (((object)original) == null || original.m_Destroyed)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject srcGo = original as GameObject;
			Component srcComp = original as Component;
			if (srcComp != null)
			{
				srcGo = srcComp.m_GameObject;
			}
			if (srcGo == null)
			{
				return original.CloneAsset();
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject clone;
			s_SuspendActivation++;
			try
			{
				clone = CloneTree(srcGo, null, map, pairs);
				foreach (KeyValuePair<Component, Component> p in pairs)
				{
					foreach (FieldInfo f in SerializedFields(p.Key.GetType()))
					{
						object v = CopyValue(f.GetValue(p.Key), map, 0);
						if (v != null || !f.FieldType.IsValueType)
						{
							f.SetValue(p.Value, v);
						}
					}
				}
				foreach (KeyValuePair<Component, Component> p in pairs)
				{
					if (p.Value.m_GameObject.m_Placeholder)
					{
						FillPlaceholderFields(p.Value);
					}
				}
				clone.name = srcGo.name + "(Clone)";
				Transform ct = clone.m_Transform;
				// With setPose and a parent, position and rotation are written as local values and
				// SetParent(parent, false) keeps them local, so they end up relative to the
				// parent. Unity's Instantiate with position, rotation and parent treats them as
				// world values.
				ct.localPosition = setPose ? position : srcGo.m_Transform.position;
				ct.localRotation = setPose ? rotation : srcGo.m_Transform.rotation;
				if (parent != null)
				{
					ct.SetParent(parent, false);
				}
			}
			finally
			{
				s_SuspendActivation--;
			}
			RefreshTree(clone);
			if (srcComp != null)
			{
				Object mapped;
				return map.TryGetValue(srcComp, out mapped) ? mapped : null;
			}
			return clone;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject go = new GameObject(src.name);
			go.tag = src.tag;
			go.layer = src.layer;
			go.m_ActiveSelf = src.m_ActiveSelf;
			go.m_Placeholder = src.m_Placeholder;
			go.m_Absent = src.m_Absent;
			go.hideFlags = src.hideFlags;
			Transform t = go.m_Transform;
			t.localPosition = src.m_Transform.localPosition;
			t.localRotation = src.m_Transform.localRotation;
			t.localScale = src.m_Transform.localScale;
			if (parent != null)
			{
				t.m_Parent = parent;
				parent.m_Children.Add(t);
			}
			map[src] = go;
			map[src.m_Transform] = t;
			foreach (Component c in src.m_Components)
			{
				if (c is Transform || !c.IsLiveObject)
				{
					continue;
				}
				Component nc;
				try
				{
					nc = (Component)Activator.CreateInstance(c.GetType(), true);
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					continue;
				}
				nc.m_GameObject = go;
				go.m_Components.Add(nc);
				Behaviour b = nc as Behaviour;
				if (b != null)
				{
					b.m_Enabled = ((Behaviour)c).m_Enabled;
				}
				MonoBehaviour mb = nc as MonoBehaviour;
				if (mb != null)
				{
					s_Behaviours.Add(mb);
				}
				map[c] = nc;
				pairs.Add(new KeyValuePair<Component, Component>(c, nc));
			}
			foreach (Transform child in src.m_Transform.m_Children.ToArray())
			{
				CloneTree(child.m_GameObject, t, map, pairs);
			}
			return go;
		}

		static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
		{
			if (value == null)
			{
				return null;
			}
			Object o = value as Object;
			if (o != null || value is Object)
			{
				Object mapped;
				if (map.TryGetValue((Object)value, out mapped))
				{
					return mapped;
				}
				return value;
			}
			Type type = value.GetType();
			if (type.IsPrimitive || type.IsEnum || value is string || type.IsValueType || value is Delegate)
			{
				return value;
			}
			if (depth > 8)
			{
				return value;
			}
			Array arr = value as Array;
			if (arr != null)
			{
				if (arr.Rank != 1)
				{
					return arr.Clone();
				}
				Array copy = Array.CreateInstance(type.GetElementType(), arr.Length);
				for (int i = 0; i < arr.Length; i++)
				{
					copy.SetValue(CopyValue(arr.GetValue(i), map, depth + 1), i);
				}
				return copy;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList src = (IList)value;
				IList copy = (IList)Activator.CreateInstance(type);
				foreach (object item in src)
				{
					copy.Add(CopyValue(item, map, depth + 1));
				}
				return copy;
			}
			bool engineType = type.Assembly == typeof(Object).Assembly;
			if ((engineType || type.IsDefined(typeof(SerializableAttribute), false)) && HasDefaultConstructor(type))
			{
				object copy = Activator.CreateInstance(type, true);
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (f.IsInitOnly || IsNonSerialized(f))
					{
						continue;
					}
					if (engineType || f.IsPublic || f.IsDefined(typeof(SerializeField), false))
					{
						f.SetValue(copy, CopyValue(f.GetValue(value), map, depth + 1));
					}
				}
				return copy;
			}
			return value;
		}

		static bool HasDefaultConstructor(Type type)
		{
			return !type.IsAbstract && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null)
			{
				throw new NullReferenceException("routine is null");
			}
			GameObject go = owner.m_GameObject;
			if (owner.m_Destroyed || go == null || go.m_Destroyed || go.m_IsAsset || !go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + (go != null ? go.name : "") + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine();
			c.m_Routine = routine;
			c.m_Owner = owner;
			c.m_MethodName = methodName;
			owner.m_Running++;
			s_Coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			if (c.m_Done)
			{
				return;
			}
			bool more;
			try
			{
				more = c.m_Routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				more = false;
			}
			if (c.m_Done)
			{
				return;
			}
			if (!more)
			{
				Finish(c);
				return;
			}
			SetWait(c, c.m_Routine.Current);
		}

		const int WaitFrame = 0;
		const int WaitTime = 1;
		const int WaitEndOfFrame = 2;
		const int WaitFixed = 3;
		const int WaitCoroutine = 4;
		const int WaitAsync = 5;
		const int WaitWWW = 6;

		static void SetWait(Coroutine c, object y)
		{
			c.m_WaitOn = null;
			c.m_ResumeFrame = Time.frameCount + 1;
			if (y is WaitForSeconds)
			{
				c.m_WaitKind = WaitTime;
				c.m_ResumeTime = Time.time + ((WaitForSeconds)y).m_Seconds;
			}
			else if (y is WaitForEndOfFrame)
			{
				c.m_WaitKind = WaitEndOfFrame;
				c.m_ResumeFrame = s_InEndOfFrame || !s_InFrame ? Time.frameCount + 1 : Time.frameCount;
			}
			else if (y is WaitForFixedUpdate)
			{
				c.m_WaitKind = WaitFixed;
			}
			else if (y is Coroutine)
			{
				Coroutine child = (Coroutine)y;
				c.m_WaitKind = child.m_Done ? WaitFrame : WaitCoroutine;
				c.m_WaitOn = child;
				child.m_Waiter = c;
			}
			else if (y is IEnumerator)
			{
				Coroutine child = StartCoroutine(c.m_Owner, (IEnumerator)y, null);
				c.m_WaitKind = child == null || child.m_Done ? WaitFrame : WaitCoroutine;
				c.m_WaitOn = child;
				if (child != null)
				{
					child.m_Waiter = c;
				}
			}
			else if (y is AsyncOperation)
			{
				c.m_WaitKind = WaitAsync;
				c.m_WaitOn = y;
			}
			else if (y is WWW)
			{
				c.m_WaitKind = WaitWWW;
				c.m_WaitOn = y;
			}
			else
			{
				c.m_WaitKind = WaitFrame;
			}
		}

		static void Finish(Coroutine c)
		{
			if (c.m_Done)
			{
				return;
			}
			c.m_Done = true;
			c.m_Owner.m_Running--;
			Coroutine waiter = c.m_Waiter;
			if (waiter != null && !waiter.m_Done && waiter.m_WaitKind == WaitCoroutine && waiter.m_WaitOn == c)
			{
				waiter.m_WaitKind = WaitFrame;
				if (s_InFrame && !s_InEndOfFrame)
				{
					Step(waiter);
				}
			}
		}

		static void Stop(Coroutine c)
		{
			if (c.m_Done)
			{
				return;
			}
			c.m_Done = true;
			c.m_Owner.m_Running--;
		}

		internal static void StopCoroutines(MonoBehaviour owner, string methodName, IEnumerator routine, Coroutine co)
		{
			foreach (Coroutine c in s_Coroutines.ToArray())
			{
				if (c.m_Done || c.m_Owner != (object)owner)
				{
					continue;
				}
				if ((methodName != null && c.m_MethodName == methodName) || (routine != null && c.m_Routine == routine) || (co != null && c == co))
				{
					Stop(c);
				}
			}
		}

		internal static void StopAllCoroutines(MonoBehaviour owner)
		{
			if (owner.m_Running <= 0)
			{
				return;
			}
			foreach (Coroutine c in s_Coroutines.ToArray())
			{
				if (!c.m_Done && c.m_Owner == (object)owner)
				{
					Stop(c);
				}
			}
		}

		static bool OwnerAlive(Coroutine c)
		{
			MonoBehaviour o = c.m_Owner;
			return !o.m_Destroyed && o.m_GameObject != null && !o.m_GameObject.m_Destroyed && o.m_GameObject.activeInHierarchy;
		}

		static void RunCoroutines(int phase)
		{
			foreach (Coroutine c in s_Coroutines.ToArray())
			{
				if (c.m_Done)
				{
					continue;
				}
				if (!OwnerAlive(c))
				{
					Stop(c);
					continue;
				}
				bool ready = false;
				switch (c.m_WaitKind)
				{
				case WaitFrame:
					ready = phase == WaitFrame && Time.frameCount >= c.m_ResumeFrame;
					break;
				case WaitTime:
					ready = phase == WaitFrame && Time.frameCount >= c.m_ResumeFrame && Time.time >= c.m_ResumeTime;
					break;
				case WaitEndOfFrame:
					ready = phase == WaitEndOfFrame && Time.frameCount >= c.m_ResumeFrame;
					break;
				case WaitFixed:
					ready = phase == WaitFixed;
					break;
				case WaitCoroutine:
					ready = phase == WaitFrame && ((Coroutine)c.m_WaitOn).m_Done;
					break;
				case WaitAsync:
					ready = phase == WaitFrame && ((AsyncOperation)c.m_WaitOn).isDone;
					break;
				case WaitWWW:
					ready = phase == WaitFrame && ((WWW)c.m_WaitOn).isDone;
					break;
				}
				if (ready)
				{
					Step(c);
				}
			}
		}

		// ---- Invoke ----

		internal static void AddInvoke(MonoBehaviour owner, string methodName, float time, float rate)
		{
			InvokeEntry e = new InvokeEntry();
			e.Owner = owner;
			e.Name = methodName;
			e.Time = Time.time + time;
			e.Rate = rate;
			s_Invokes.Add(e);
		}

		internal static void CancelInvoke(MonoBehaviour owner, string methodName)
		{
			foreach (InvokeEntry e in s_Invokes)
			{
				if (e.Owner == (object)owner && (methodName == null || e.Name == methodName))
				{
					e.Cancelled = true;
				}
			}
		}

		internal static bool IsInvoking(MonoBehaviour owner, string methodName)
		{
			foreach (InvokeEntry e in s_Invokes)
			{
				if (!e.Cancelled && e.Owner == (object)owner && (methodName == null || e.Name == methodName))
				{
					return true;
				}
			}
			return false;
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry e in s_Invokes.ToArray())
			{
				if (e.Cancelled || e.Owner.m_Destroyed)
				{
					e.Cancelled = true;
					continue;
				}
				if (Time.time < e.Time)
				{
					continue;
				}
				if (e.Rate >= 0f)
				{
					e.Time += e.Rate > 0f ? e.Rate : 0f;
					if (e.Time < Time.time)
					{
						e.Time = Time.time + (e.Rate > 0f ? e.Rate : 0f);
					}
				}
				else
				{
					e.Cancelled = true;
				}
				MethodInfo mi = FindMessageCached(e.Owner.GetType(), e.Name, 0);
				if (mi == null)
				{
					Debug.LogError("Trying to Invoke method: " + e.Owner.GetType().Name + "." + e.Name + " couldn't be called.");
					continue;
				}
				Call(e.Owner, mi, null, false);
			}
		}

		// ---- messages ----

		internal static bool SendMessageTo(GameObject go, string methodName, object value)
		{
			if (go == null || go.m_Destroyed || go.m_IsAsset || !go.activeInHierarchy)
			{
				return false;
			}
			bool received = false;
			foreach (Component c in go.m_Components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.m_Destroyed)
				{
					continue;
				}
				MethodInfo mi = FindMessageCached(mb.GetType(), methodName, value != null ? 1 : 0);
				if (mi != null)
				{
					received = true;
					Call(mb, mi, value, true);
				}
			}
			return received;
		}

		internal static void Broadcast(Func<TypeMessages, MethodInfo> pick, object arg, bool hasArg)
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
			{
				if (mb.m_Destroyed || !mb.m_Awoken || mb.m_GameObject == null || !mb.m_GameObject.activeInHierarchy)
				{
					continue;
				}
				MethodInfo mi = pick(GetMessages(mb.GetType()));
				if (mi != null)
				{
					Call(mb, mi, arg, hasArg);
				}
			}
		}

		// ---- frame loop ----

		static void RunStarts()
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
			{
				if (mb.m_Started || mb.m_Destroyed || !mb.m_ActiveEnabled)
				{
					continue;
				}
				mb.m_Started = true;
				MethodInfo start = GetMessages(mb.GetType()).Start;
				if (start == null)
				{
					continue;
				}
				IEnumerator routine = Call(mb, start, null, false) as IEnumerator;
				if (routine != null && !mb.m_Destroyed)
				{
					StartCoroutine(mb, routine, "Start");
				}
			}
		}

		static void RunUpdates(int which)
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
			{
				if (!mb.m_Started || mb.m_Destroyed || !mb.m_ActiveEnabled)
				{
					continue;
				}
				TypeMessages tm = GetMessages(mb.GetType());
				MethodInfo mi = which == 0 ? tm.Update : (which == 1 ? tm.LateUpdate : tm.FixedUpdate);
				if (mi != null)
				{
					Call(mb, mi, null, false);
				}
			}
		}

		internal static void Frame(float deltaTime)
		{
			s_InFrame = true;
			try
			{
				Time.BeginFrame(deltaTime);
				RunStarts();
				RunUpdates(0);
				RunCoroutines(WaitFrame);
				RunInvokes();
				RunUpdates(1);
				s_InEndOfFrame = true;
				RunCoroutines(WaitEndOfFrame);
				s_InEndOfFrame = false;
				// Fixed steps run here, after Update, LateUpdate and end-of-frame coroutines. In
				// Unity, FixedUpdate comes before Update within a frame, so code that relies on
				// that order sees it reversed in this stub.
				int steps = 0;
				while (Time.fixedTime + Time.fixedDeltaTime <= Time.time && Time.fixedDeltaTime > 0f)
				{
					// Catch-up is cut off after 50 steps and the remaining fixed time is dropped.
					// Unity instead bounds catch-up by clamping the frame's time to
					// Time.maximumDeltaTime.
					if (steps++ >= 50)
					{
						Time.fixedTime = Time.time;
						break;
					}
					Time.fixedTime += Time.fixedDeltaTime;
					Time.s_InFixed = true;
					RunUpdates(2);
					RunCoroutines(WaitFixed);
					Time.s_InFixed = false;
				}
				ProcessDestroys();
				FinishLoads();
				PlayerPrefs.Flush();
				Compact();
			}
			finally
			{
				s_InFrame = false;
				s_InEndOfFrame = false;
				Time.s_InFixed = false;
			}
		}

		// ---- scene loading ----

		internal static void RequestLoad(string name, int index, bool additive)
		{
			if (!s_InFrame)
			{
				LoadNow(name, index, additive);
				return;
			}
			s_PendingLevel = name;
			s_PendingLevelIndex = index;
			s_PendingAdditive = additive;
			s_HasPendingLevel = true;
		}

		internal static AsyncOperation RequestLoadAsync(string name, int index, bool additive)
		{
			AsyncOperation op = new AsyncOperation();
			op.m_SceneName = name;
			op.m_SceneIndex = index;
			op.m_Additive = additive;
			s_AsyncLoads.Add(op);
			return op;
		}

		internal static bool IsLoading
		{
			get { return s_HasPendingLevel || s_AsyncLoads.Count > 0; }
		}

		static void FinishLoads()
		{
			if (s_HasPendingLevel)
			{
				s_HasPendingLevel = false;
				LoadNow(s_PendingLevel, s_PendingLevelIndex, s_PendingAdditive);
			}
			foreach (AsyncOperation op in s_AsyncLoads.ToArray())
			{
				if (op.m_Progress < 0.9f)
				{
					op.m_Progress = 0.9f;
					continue;
				}
				if (!op.allowSceneActivation)
				{
					continue;
				}
				s_AsyncLoads.Remove(op);
				LoadNow(op.m_SceneName, op.m_SceneIndex, op.m_Additive);
				op.m_Progress = 1f;
				op.m_IsDone = true;
			}
		}

		internal static void LoadNow(string name, int index, bool additive)
		{
			ProcessDestroys();
			if (!additive)
			{
				foreach (GameObject root in RootObjects())
				{
					if (!root.m_DontDestroyOnLoad && !root.m_Destroyed)
					{
						DestroyNow(root);
					}
				}
				// What the old scene's OnDestroy destroyed (its UIs under GlobalObject) goes with it.
				ProcessDestroys();
				Application.SetLoadedLevel(name, index);
				Time.LevelLoaded();
			}
			s_SuspendActivation++;
			try
			{
				if (EngineHost.SceneBuilder != null)
				{
					EngineHost.SceneBuilder(name);
				}
				else
				{
					Debug.LogWarning("No scene builder: scene '" + name + "' is empty");
				}
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
			finally
			{
				s_SuspendActivation--;
			}
			foreach (GameObject root in RootObjects())
			{
				RefreshTree(root);
			}
			if (!additive)
			{
				int level = Application.loadedLevel;
				Broadcast(delegate(TypeMessages tm) { return tm.OnLevelWasLoaded; }, level, true);
			}
			Compact();
		}
	}
}
