// Stand-in for the Unity engine: PlayerPrefs in a file, the application, this machine's system
// information, the log, GUILayout passes that the host prints, crash report files, and a device
// stand-in for Android's Java classes that prints its calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>Kept in PlayerPrefs.json under Application.persistentDataPath, read back at the next start.</summary>
	public static class PlayerPrefs
	{
		private static Dictionary<string, string> prefs;

		private static string FileName
		{
			get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
		}

		private static Dictionary<string, string> All
		{
			get {
				if (prefs == null)
					prefs = File.Exists(FileName) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FileName)) : new Dictionary<string, string>();
				return prefs;
			}
		}

		internal static void Reload()
		{
			prefs = null;
		}

		/// <summary>Values are kept with a letter for their type; a key of another type reads as absent.</summary>
		private static string Get(string key, char type)
		{
			string value;
			return All.TryGetValue(key, out value) && value[0] == type ? value.Substring(1) : null;
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			string value = Get(key, 'i');
			return value == null ? defaultValue : int.Parse(value, CultureInfo.InvariantCulture);
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			string value = Get(key, 'f');
			return value == null ? defaultValue : float.Parse(value, CultureInfo.InvariantCulture);
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return Get(key, 's') ?? defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			All[key] = "i" + value.ToString(CultureInfo.InvariantCulture);
		}

		public static void SetFloat(string key, float value)
		{
			All[key] = "f" + value.ToString("R", CultureInfo.InvariantCulture);
		}

		public static void SetString(string key, string value)
		{
			All[key] = "s" + value;
		}

		public static void DeleteAll()
		{
			All.Clear();
		}

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FileName, JsonSerializer.Serialize(All));
		}
	}

	public enum SystemLanguage { English, Russian, German, French, Spanish, Italian, Portuguese, Chinese, Japanese, Korean }

	public enum DeviceType { Unknown, Handheld, Console, Desktop }

	public static class Application
	{
		public static string loadedLevelName = string.Empty;
		/// <summary>Tests point it at a folder of their own.</summary>
		public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "unity3d", "game");

		/// <summary>The machine's language, English when it is none of SystemLanguage.</summary>
		public static SystemLanguage systemLanguage
		{
			get {
				SystemLanguage language;
				return Enum.TryParse(CultureInfo.CurrentUICulture.EnglishName.Split(' ')[0], out language) ? language : SystemLanguage.English;
			}
		}

		/// <summary>At the end of the frame: OnDestroy on every object, then the host builds the scene.</summary>
		public static void LoadLevel(string name)
		{
			PlayerLoop.pendingLevel = name;
		}

		public static void Quit()
		{
			PlayerLoop.pendingQuit = true;
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL: " + url);
		}
	}

	public static class SystemInfo
	{
		public static string deviceModel { get { return Environment.MachineName; } }
		public static DeviceType deviceType { get { return DeviceType.Desktop; } }
		public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
	}

	public static class Debug
	{
		public static bool isDebugBuild = true;

		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>Each pass records its lines for the host; a button is shown as [number: text].</summary>
	public static class GUILayout
	{
		/// <summary>The lines of the last pass.</summary>
		public static List<string> lines = new List<string>();
		/// <summary>The host's part: the button, counted from 1, that the next pass clicks.</summary>
		public static int click;
		private static int buttons;
		private static string row;

		internal static void Begin()
		{
			lines.Clear();
			buttons = 0;
		}

		public static void Label(string text)
		{
			Put(text);
		}

		public static bool Button(string text)
		{
			Put("[" + ++buttons + ": " + text + "]");
			return buttons == click;
		}

		public static void BeginHorizontal()
		{
			row = string.Empty;
		}

		public static void EndHorizontal()
		{
			lines.Add(row.Trim());
			row = null;
		}

		private static void Put(string text)
		{
			if (row != null)
				row += text + " ";
			else
				lines.Add(text);
		}
	}

	/// <summary>Each file in persistentDataPath/CrashReports is a report.</summary>
	public class CrashReport
	{
		private string file;
		public DateTime time;
		public string text;

		public static CrashReport[] reports
		{
			get {
				string folder = Path.Combine(Application.persistentDataPath, "CrashReports");
				string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];
				Array.Sort(files);
				return Array.ConvertAll(files, f => new CrashReport { file = f, time = File.GetLastWriteTime(f), text = File.ReadAllText(f) });
			}
		}

		public void Remove()
		{
			File.Delete(file);
		}
	}

	/// <summary>A device stand-in: no Java runs here, so a call is printed and answers the default.</summary>
	public class AndroidJavaClass
	{
		private string className;

		public AndroidJavaClass(string className)
		{
			this.className = className;
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			Debug.Log("AndroidJavaClass " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
			return default(T);
		}
	}
}
