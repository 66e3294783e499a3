// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	/// <summary>
	/// Kept in memory; Save() writes them to "playerprefs.txt" under Application.persistentDataPath,
	/// which is read back at the first use in a new run.
	/// </summary>
	public static class PlayerPrefs
	{
		private static Dictionary<string, object> sValues;

		private static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); }
		}

		private static Dictionary<string, object> Values
		{
			get
			{
				if (sValues == null)
				{
					sValues = new Dictionary<string, object>();
					if (File.Exists(FilePath))
					{
						foreach (string tLine in File.ReadAllLines(FilePath, Encoding.UTF8))
						{
							ReadLine(tLine);
						}
					}
				}
				return sValues;
			}
		}

		/// <summary>
		/// Forgets every value not written by Save(). Unity also writes PlayerPrefs to disk when
		/// the application quits normally, but here a relaunch keeps only what Save() wrote.
		/// </summary>
		internal static void Unload()
		{
			sValues = null;
		}

		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value ?? ""; }

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			object tValue;
			return Values.TryGetValue(key, out tValue) && tValue is int ? (int)tValue : defaultValue;
		}

		public static float GetFloat(string key)
		{
			return GetFloat(key, 0f);
		}

		public static float GetFloat(string key, float defaultValue)
		{
			object tValue;
			return Values.TryGetValue(key, out tValue) && tValue is float ? (float)tValue : defaultValue;
		}

		public static string GetString(string key)
		{
			return GetString(key, "");
		}

		public static string GetString(string key, string defaultValue)
		{
			object tValue;
			return Values.TryGetValue(key, out tValue) && tValue is string ? (string)tValue : defaultValue;
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static void DeleteAll()
		{
			Values.Clear();
		}

		/// <summary>One key a line: kind (i, f, s), the key and the value, each escaped, tab separated.</summary>
		public static void Save()
		{
			List<string> tLines = new List<string>();
			foreach (KeyValuePair<string, object> tPair in Values)
			{
				string tKind = tPair.Value is int ? "i" : (tPair.Value is float ? "f" : "s");
				string tValue = tPair.Value is float ? ((float)tPair.Value).ToString("R", CultureInfo.InvariantCulture)
					: System.Convert.ToString(tPair.Value, CultureInfo.InvariantCulture);
				tLines.Add(tKind + "\t" + Escape(tPair.Key) + "\t" + Escape(tValue));
			}
			File.WriteAllLines(FilePath, tLines.ToArray(), Encoding.UTF8);
		}

		private static void ReadLine(string pLine)
		{
			string[] tParts = pLine.Split('\t');
			if (tParts.Length != 3)
			{
				return;
			}
			string tKey = Unescape(tParts[1]);
			string tValue = Unescape(tParts[2]);
			if (tParts[0] == "i")
			{
				sValues[tKey] = int.Parse(tValue, CultureInfo.InvariantCulture);
			}
			else if (tParts[0] == "f")
			{
				sValues[tKey] = float.Parse(tValue, CultureInfo.InvariantCulture);
			}
			else
			{
				sValues[tKey] = tValue;
			}
		}

		private static string Escape(string pText)
		{
			return pText.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		private static string Unescape(string pText)
		{
			StringBuilder tText = new StringBuilder();
			for (int i = 0; i < pText.Length; i++)
			{
				if (pText[i] == '\\' && i + 1 < pText.Length)
				{
					i++;
					char tCode = pText[i];
					tText.Append(tCode == 't' ? '\t' : (tCode == 'n' ? '\n' : (tCode == 'r' ? '\r' : tCode)));
				}
				else
				{
					tText.Append(pText[i]);
				}
			}
			return tText.ToString();
		}
	}
}
