// Stand-in for Unity's PlayerPrefs (not the real Unity engine). Kept in the text
// file `filePath`, one key a line: <type tag> TAB <key> TAB <value>, with the tags
// i (int), f (float), s (string); backslash, tab and newlines are escaped.
// Loaded on first use, again after Engine.reset() or a change of filePath;
// written on each Set and Save.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	/// <summary>
	/// Unity's PlayerPrefs also offers HasKey, DeleteKey, DeleteAll and Get overloads without a
	/// default value; this stub has none of them.
	/// </summary>
	public static class PlayerPrefs
	{
		public static string filePath = "playerprefs.txt";

		static Dictionary<string, object> values;
		static string loadedPath;

		internal static void forget()
		{
			values = null;
			loadedPath = null;
		}

		static Dictionary<string, object> data()
		{
			if (values == null || loadedPath != filePath)
			{
				values = new Dictionary<string, object>();
				loadedPath = filePath;
				if (File.Exists(filePath))
				{
					string[] lines = File.ReadAllLines(filePath, Encoding.UTF8);
					for (int i = 0; i < lines.Length; i++)
					{
						readLine(lines[i]);
					}
				}
			}
			return values;
		}

		static void readLine(string line)
		{
			string[] parts = line.Split('\t');
			if (parts.Length != 3)
			{
				return;
			}
			string key = unescape(parts[1]);
			string text = unescape(parts[2]);
			if (parts[0] == "i")
			{
				int i;
				if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
				{
					values[key] = i;
				}
			}
			else if (parts[0] == "f")
			{
				float f;
				if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
				{
					values[key] = f;
				}
			}
			else if (parts[0] == "s")
			{
				values[key] = text;
			}
		}

		static void write()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> pair in values)
			{
				string tag;
				string text;
				if (pair.Value is int)
				{
					tag = "i";
					text = ((int)pair.Value).ToString(CultureInfo.InvariantCulture);
				}
				else if (pair.Value is float)
				{
					tag = "f";
					text = ((float)pair.Value).ToString("R", CultureInfo.InvariantCulture);
				}
				else
				{
					tag = "s";
					text = (string)pair.Value;
				}
				sb.Append(tag).Append('\t').Append(escape(pair.Key)).Append('\t').Append(escape(text)).Append('\n');
			}
			string dir = Path.GetDirectoryName(Path.GetFullPath(filePath));
			if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
			{
				Directory.CreateDirectory(dir);
			}
			File.WriteAllText(filePath, sb.ToString(), new UTF8Encoding(false));
		}

		static string escape(string s)
		{
			if (s == null)
			{
				return "";
			}
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n");
		}

		static string unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					i++;
					char n = s[i];
					if (n == 'n') sb.Append('\n');
					else if (n == 'r') sb.Append('\r');
					else if (n == 't') sb.Append('\t');
					else sb.Append(n);
				}
				else
				{
					sb.Append(c);
				}
			}
			return sb.ToString();
		}

		public static int GetInt(string key, int defaultValue)
		{
			object v;
			if (data().TryGetValue(key, out v) && v is int)
			{
				return (int)v;
			}
			return defaultValue;
		}

		/// <summary>
		/// Each Set rewrites the whole file at once, while Unity keeps the change in memory until
		/// Save or application quit.
		/// </summary>
		public static void SetInt(string key, int value)
		{
			data()[key] = value;
			write();
		}

		public static float GetFloat(string key, float defaultValue)
		{
			object v;
			if (data().TryGetValue(key, out v) && v is float)
			{
				return (float)v;
			}
			return defaultValue;
		}

		public static void SetFloat(string key, float value)
		{
			data()[key] = value;
			write();
		}

		public static string GetString(string key, string defaultValue)
		{
			object v;
			if (data().TryGetValue(key, out v) && v is string)
			{
				return (string)v;
			}
			return defaultValue;
		}

		public static void SetString(string key, string value)
		{
			data()[key] = value == null ? "" : value;
			write();
		}

		public static void Save()
		{
			data();
			write();
		}
	}
}
