// Stand-in for UnityEngine.Resources, TextAsset and AssetBundle: files under a resources folder (setting POCKET_RESOURCES); placeholders for missing prefabs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		byte[] m_Bytes;

		public TextAsset()
		{
			m_Bytes = new byte[0];
		}

		internal TextAsset(string name, byte[] bytes)
		{
			this.name = name;
			m_Bytes = bytes;
		}

		public string text
		{
			get
			{
				int start = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(m_Bytes, start, m_Bytes.Length - start);
			}
		}

		public byte[] bytes
		{
			get { return m_Bytes; }
		}

		public override string ToString()
		{
			return text;
		}
	}

	public sealed class Resources
	{
		static readonly string[] s_TextExtensions = { ".xml", ".txt", ".bytes", ".json", ".csv", ".html", ".htm", ".yaml", ".lua" };
		static readonly string[] s_ImageExtensions = { ".png", ".jpg", ".jpeg" };
		static readonly string[] s_PrefabExtensions = { ".prefab" };
		static Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

		internal static string Root
		{
			get
			{
				string v = Environment.GetEnvironmentVariable("POCKET_RESOURCES");
				return string.IsNullOrEmpty(v) ? Path.Combine(AppContext.BaseDirectory, "Assets/Resources") : v;
			}
		}

		// Case-insensitive lookup of a path relative to the root (Unity's resource paths ignore case).
		static string FindFile(string relative, string[] extensions)
		{
			string root = Root;
			string dir = root;
			string[] parts = relative.Replace('\\', '/').Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length == 0)
			{
				return null;
			}
			for (int i = 0; i < parts.Length - 1; i++)
			{
				string next = MatchEntry(dir, parts[i], true);
				if (next == null)
				{
					return null;
				}
				dir = next;
			}
			string leaf = parts[parts.Length - 1];
			if (!Directory.Exists(dir))
			{
				return null;
			}
			foreach (string ext in extensions)
			{
				string exact = Path.Combine(dir, leaf + ext);
				if (File.Exists(exact))
				{
					return exact;
				}
			}
			foreach (string file in Directory.GetFiles(dir))
			{
				string fn = Path.GetFileName(file);
				foreach (string ext in extensions)
				{
					if (string.Equals(fn, leaf + ext, StringComparison.OrdinalIgnoreCase))
					{
						return file;
					}
				}
			}
			return null;
		}

		static string MatchEntry(string dir, string name, bool directory)
		{
			string exact = Path.Combine(dir, name);
			if (directory ? Directory.Exists(exact) : File.Exists(exact))
			{
				return exact;
			}
			if (!Directory.Exists(dir))
			{
				return null;
			}
			foreach (string d in directory ? Directory.GetDirectories(dir) : Directory.GetFiles(dir))
			{
				if (string.Equals(Path.GetFileName(d), name, StringComparison.OrdinalIgnoreCase))
				{
					return d;
				}
			}
			return null;
		}

		static string LeafName(string path)
		{
			int i = path.LastIndexOf('/');
			return i >= 0 ? path.Substring(i + 1) : path;
		}

		static Object LoadFile(string file, string name, Type type)
		{
			string ext = Path.GetExtension(file).ToLowerInvariant();
			byte[] data = File.ReadAllBytes(file);
			if (Array.IndexOf(s_ImageExtensions, ext) >= 0)
			{
				if (!type.IsAssignableFrom(typeof(Texture2D)) && type != typeof(Sprite))
				{
					return null;
				}
				Texture2D tex = new Texture2D(2, 2);
				tex.name = name;
				tex.LoadImage(data);
				if (type == typeof(Sprite))
				{
					return Sprite.Create(tex, new Rect(0f, 0f, tex.width, tex.height), new Vector2(0.5f, 0.5f));
				}
				return tex;
			}
			if (!type.IsAssignableFrom(typeof(TextAsset)))
			{
				return null;
			}
			return new TextAsset(name, data);
		}

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static T Load<T>(string path) where T : Object
		{
			return (T)Load(path, typeof(T));
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (path == null)
			{
				return null;
			}
			Type type = systemTypeInstance != null ? systemTypeInstance : typeof(Object);
			string key = path.ToLowerInvariant() + "|" + type.FullName;
			Object cached;
			if (s_Cache.TryGetValue(key, out cached) && cached)
			{
				return cached;
			}
			Object result = null;
			string name = LeafName(path);
			string file = FindFile(path, s_TextExtensions);
			if (file == null)
			{
				file = FindFile(path, s_ImageExtensions);
			}
			if (file != null)
			{
				try
				{
					result = LoadFile(file, name, type);
				}
				catch (IOException e)
				{
					Debug.LogWarning("Resources.Load " + path + ": " + e.Message);
				}
			}
			if (result == null && (type == typeof(Object) || type == typeof(GameObject)))
			{
				file = FindFile(path, s_PrefabExtensions);
				if (file != null)
				{
					result = LoadPrefab(file, name);
				}
			}
			if (result == null && type == typeof(Object))
			{
				type = FolderAssetType(path);
			}
			// A missing asset gives a placeholder here, where Unity's Load returns null.
			if (result == null)
			{
				result = Blank(name, type);
			}
			if (result != null)
			{
				s_Cache[key] = result;
			}
			return result;
		}

		// A prefab in its plainest form: a placeholder prefab plus the scripts it carries, one line per
		// object: "<path below the root, or .>: Type, Type"; and serialized fields the scripts hold,
		// "<path> Type.field = value, value" (objects as paths below the root, else plain values; a
		// list of values fills an array or a List<>; an enum by name, a Vector4 as four numbers apart by spaces;
		// "<path> GameObject.active = false" an object saved switched off);
		// "- <path>": nothing is there, no child nor script of that name (the code adds it). Anything
		// else below it stays placeholder.
		static GameObject LoadPrefab(string file, string name)
		{
			GameObject root = EngineRuntime.CreatePlaceholder(name, true);
			foreach (string raw in File.ReadAllLines(file))
			{
				string line = raw.Trim();
				int colon = line.IndexOf(':');
				int equals = line.IndexOf('=');
				if (line.StartsWith("- "))
				{
					string path = line.Substring(2).Trim();
					int slash = path.LastIndexOf('/');
					EngineRuntime.MarkAbsent(slash < 0 ? root : root.transform.Find(path.Substring(0, slash)).gameObject, path.Substring(slash + 1));
					continue;
				}
				if (line.Length > 0 && line[0] != '#' && equals > 0)
				{
					SetPrefabField(root, line.Substring(0, equals).Trim(), line.Substring(equals + 1).Split(','));
					continue;
				}
				if (line.Length == 0 || line[0] == '#' || colon < 0)
				{
					continue;
				}
				string childPath = line.Substring(0, colon).Trim();
				Transform target = childPath == "." ? root.transform : root.transform.Find(childPath);
				foreach (string typeName in line.Substring(colon + 1).Split(','))
				{
					if (typeName.Trim().Length > 0)
					{
						target.gameObject.AddComponent(typeName.Trim());
					}
				}
			}
			return root;
		}

		static void SetPrefabField(GameObject root, string left, string[] values)
		{
			int space = left.LastIndexOf(' ');
			int dot = left.LastIndexOf('.');
			Transform target = PrefabPath(root, left.Substring(0, space).Trim());
			if (left.Substring(space + 1) == "GameObject.active")
			{
				target.gameObject.SetActive(bool.Parse(values[0].Trim()));
				return;
			}
			Component c = target.gameObject.GetComponent(left.Substring(space + 1, dot - space - 1));
			System.Reflection.FieldInfo f = null;
			// A script's serialized fields include its base classes' private ones
			for (Type t = c.GetType(); f == null && t != null; t = t.BaseType)
			{
				f = t.GetField(left.Substring(dot + 1), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
			}
			bool list = f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(System.Collections.Generic.List<>);
			Type element = f.FieldType.IsArray ? f.FieldType.GetElementType() : list ? f.FieldType.GetGenericArguments()[0] : f.FieldType;
			Array array = Array.CreateInstance(element, values.Length);
			for (int i = 0; i < values.Length; i++)
			{
				string text = values[i].Trim();
				if (element == typeof(GameObject))
				{
					array.SetValue(PrefabPath(root, text).gameObject, i);
				}
				else if (element == typeof(Transform))
				{
					array.SetValue(PrefabPath(root, text), i);
				}
				else if (typeof(Component).IsAssignableFrom(element))
				{
					array.SetValue(PrefabPath(root, text).gameObject.GetComponent(element), i);
				}
				else if (element.IsEnum)
				{
					array.SetValue(Enum.Parse(element, text), i);
				}
				else if (element == typeof(Vector4))
				{
					string[] n = text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
					System.Globalization.CultureInfo inv = System.Globalization.CultureInfo.InvariantCulture;
					array.SetValue(new Vector4(float.Parse(n[0], inv), float.Parse(n[1], inv), float.Parse(n[2], inv), float.Parse(n[3], inv)), i);
				}
				else
				{
					array.SetValue(Convert.ChangeType(text, element, System.Globalization.CultureInfo.InvariantCulture), i);
				}
			}
			f.SetValue(c, f.FieldType.IsArray ? array : list ? Activator.CreateInstance(f.FieldType, array) : array.GetValue(0));
		}

		static Transform PrefabPath(GameObject root, string path)
		{
			return path == "." ? root.transform : root.transform.Find(path);
		}

		// The kind of asset a folder holds, for an untyped Load of a missing one: the folder's
		// "placeholders.txt" names it (e.g. AudioClip under Sounds/); else Object (a placeholder prefab).
		static Type FolderAssetType(string path)
		{
			int slash = path.LastIndexOf('/');
			string file = slash > 0 ? FindFile(path.Substring(0, slash) + "/placeholders", s_TextExtensions) : null;
			if (file == null)
			{
				return typeof(Object);
			}
			Type t = typeof(Object).Assembly.GetType("UnityEngine." + File.ReadAllText(file).Trim(), false);
			return t != null ? t : typeof(Object);
		}

		// What a missing asset gives: a placeholder prefab for GameObject/Object (or a component on it),
		// a blank instance for other asset types, null for text assets.
		static Object Blank(string name, Type type)
		{
			if (type == typeof(TextAsset) || type.IsAbstract && type != typeof(Object))
			{
				return null;
			}
			if (type == typeof(Object) || type == typeof(GameObject))
			{
				return EngineRuntime.CreatePlaceholder(name, true);
			}
			if (typeof(Component).IsAssignableFrom(type))
			{
				if (!EngineRuntime.CanAddForPlaceholder(type))
				{
					return null;
				}
				return EngineRuntime.CreatePlaceholder(name, true).GetComponent(type);
			}
			if (typeof(ScriptableObject).IsAssignableFrom(type))
			{
				ScriptableObject so = ScriptableObject.CreateInstance(type);
				if (so != null)
				{
					so.name = name;
				}
				return so;
			}
			try
			{
				Object o = (Object)Activator.CreateInstance(type, true);
				o.name = name;
				return o;
			}
			catch (Exception)
			{
				return null;
			}
		}

		public static Object[] LoadAll(string path)
		{
			return LoadAll(path, typeof(Object));
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			List<T> list = new List<T>();
			foreach (Object o in LoadAll(path, typeof(T)))
			{
				T t = o as T;
				if (t != null)
				{
					list.Add(t);
				}
			}
			return list.ToArray();
		}

		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			List<Object> list = new List<Object>();
			string dir = Root;
			foreach (string part in (path != null ? path : "").Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
			{
				dir = MatchEntry(dir, part, true);
				if (dir == null)
				{
					return list.ToArray();
				}
			}
			if (!Directory.Exists(dir))
			{
				return list.ToArray();
			}
			string prefix = string.IsNullOrEmpty(path) ? "" : path.TrimEnd('/') + "/";
			foreach (string file in Directory.GetFiles(dir))
			{
				string ext = Path.GetExtension(file).ToLowerInvariant();
				if (Array.IndexOf(s_TextExtensions, ext) < 0 && Array.IndexOf(s_ImageExtensions, ext) < 0)
				{
					continue;
				}
				Object o = Load(prefix + Path.GetFileNameWithoutExtension(file), systemTypeInstance);
				if (o != null && systemTypeInstance.IsInstanceOfType(o))
				{
					list.Add(o);
				}
			}
			return list.ToArray();
		}

		/// <summary>
		/// Frees nothing, unlike Unity; the operation comes back already done.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets()
		{
			AsyncOperation op = new AsyncOperation();
			op.m_IsDone = true;
			op.m_Progress = 1f;
			return op;
		}

		/// <summary>
		/// Only forgets cached loads; Unity releases the asset's memory.
		/// </summary>
		public static void UnloadAsset(Object assetToUnload)
		{
			List<string> keys = new List<string>();
			foreach (KeyValuePair<string, Object> kv in s_Cache)
			{
				if (ReferenceEquals(kv.Value, assetToUnload))
				{
					keys.Add(kv.Key);
				}
			}
			foreach (string k in keys)
			{
				s_Cache.Remove(k);
			}
		}
	}

	public class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance(Type type)
		{
			try
			{
				return (ScriptableObject)Activator.CreateInstance(type, true);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				return null;
			}
		}

		public static T CreateInstance<T>() where T : ScriptableObject
		{
			return (T)CreateInstance(typeof(T));
		}
	}

	// Bundles are read from nothing real: an existing file gives an empty bundle (its assets are blank), a missing one null.
	public sealed class AssetBundle : Object
	{
		Object m_MainAsset;

		// A blank placeholder prefab (a component asked of it, such as an atlas, is blank too).
		public Object mainAsset
		{
			get
			{
				if (m_MainAsset == null)
				{
					m_MainAsset = EngineRuntime.CreatePlaceholder(name, true);
				}
				return m_MainAsset;
			}
		}

		static AssetBundle Open(string path)
		{
			// Any existing file opens as a bundle; Unity returns null for a file that is not a
			// bundle.
			if (string.IsNullOrEmpty(path) || !File.Exists(path))
			{
				return null;
			}
			AssetBundle b = new AssetBundle();
			b.name = Path.GetFileNameWithoutExtension(path);
			return b;
		}

		public static AssetBundle CreateFromFile(string path)
		{
			return Open(path);
		}

		public static AssetBundle LoadFromFile(string path)
		{
			return Open(path);
		}

		public static AssetBundle CreateFromMemoryImmediate(byte[] binary)
		{
			if (binary == null || binary.Length == 0)
			{
				return null;
			}
			return new AssetBundle();
		}

		/// <summary>
		/// Always false, and every load below gives null or nothing, unlike a real bundle, whose
		/// assets Unity returns.
		/// </summary>
		public bool Contains(string name)
		{
			return false;
		}

		public Object Load(string name)
		{
			return null;
		}

		public Object Load(string name, Type type)
		{
			return null;
		}

		public Object LoadAsset(string name)
		{
			return null;
		}

		public Object LoadAsset(string name, Type type)
		{
			return null;
		}

		public T LoadAsset<T>(string name) where T : Object
		{
			return null;
		}

		public Object[] LoadAll()
		{
			return new Object[0];
		}

		public Object[] LoadAll(Type type)
		{
			return new Object[0];
		}

		public void Unload(bool unloadAllLoadedObjects)
		{
			m_Destroyed = true;
		}
	}
}
