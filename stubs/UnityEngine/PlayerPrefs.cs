// Stand-in for UnityEngine.PlayerPrefs: typed key/value pairs kept in a JSON file under the persistent data path.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public class PlayerPrefsException : Exception
	{
		public PlayerPrefsException(string error) : base(error)
		{
		}
	}

	public sealed class PlayerPrefs
	{
		// value strings carry their type: "i:", "f:" or "s:"
		static Dictionary<string, string> s_Values;
		static bool s_Dirty;

		static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
		}

		static Dictionary<string, string> Values
		{
			get
			{
				if (s_Values == null)
				{
					s_Values = new Dictionary<string, string>();
					try
					{
						if (File.Exists(FilePath))
						{
							Dictionary<string, string> loaded = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath));
							if (loaded != null)
							{
								s_Values = loaded;
							}
						}
					}
					catch (Exception e)
					{
						Debug.LogWarning("PlayerPrefs: can't read " + FilePath + ": " + e.Message);
					}
				}
				return s_Values;
			}
		}

		static void Set(string key, string value)
		{
			Values[key] = value;
			s_Dirty = true;
		}

		static string Get(string key, string prefix)
		{
			string v;
			if (Values.TryGetValue(key, out v) && v.StartsWith(prefix, StringComparison.Ordinal))
			{
				return v.Substring(2);
			}
			return null;
		}

		public static void SetInt(string key, int value)
		{
			Set(key, "i:" + value.ToString(CultureInfo.InvariantCulture));
		}

		public static void SetFloat(string key, float value)
		{
			Set(key, "f:" + value.ToString("R", CultureInfo.InvariantCulture));
		}

		public static void SetString(string key, string value)
		{
			Set(key, "s:" + (value != null ? value : ""));
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			string v = Get(key, "i:");
			int r;
			return v != null && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out r) ? r : defaultValue;
		}

		public static float GetFloat(string key)
		{
			return GetFloat(key, 0f);
		}

		public static float GetFloat(string key, float defaultValue)
		{
			string v = Get(key, "f:");
			float r;
			return v != null && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out r) ? r : defaultValue;
		}

		public static string GetString(string key)
		{
			return GetString(key, "");
		}

		public static string GetString(string key, string defaultValue)
		{
			string v = Get(key, "s:");
			return v != null ? v : defaultValue;
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			if (Values.Remove(key))
			{
				s_Dirty = true;
			}
		}

		public static void DeleteAll()
		{
			Values.Clear();
			s_Dirty = true;
		}

		public static void Save()
		{
			if (s_Values == null)
			{
				return;
			}
			try
			{
				File.WriteAllText(FilePath, JsonSerializer.Serialize(s_Values));
				s_Dirty = false;
			}
			catch (Exception e)
			{
				Debug.LogWarning("PlayerPrefs: can't write " + FilePath + ": " + e.Message);
			}
		}

		internal static void Flush()
		{
			if (s_Dirty)
			{
				Save();
			}
		}
	}
}
