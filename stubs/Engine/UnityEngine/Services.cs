// Stands in for the engine's services: Time, Debug, Screen, Input, Application, PlayerPrefs, Resources, WWW, yield instructions, Android bridge.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		public static float realtimeSinceStartup { get { return (float)EngineHost.RealNow; } }
		public static float time { get { return (float)EngineHost.game; } }
		public static float deltaTime { get { return EngineHost.delta; } }
		public static float timeScale { get; set; } = 1;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message == null ? "Null" : message.ToString()); }
		public static void LogException(Exception exception) { EngineHost.Report(exception); }
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 960 by 640 in this stub, unlike Unity, which reports the current
		/// screen or window size.
		/// </summary>
		public static int width { get { return 960; } }
		public static int height { get { return 640; } }
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		/// <summary>
		/// This stub never reports a key, unlike Unity, which returns true in the frame the key
		/// goes down.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return false; }
	}

	public enum RuntimePlatform { LinuxPlayer = 13, Android = 11 }

	public static class Application
	{
		/// <summary>
		/// Always LinuxPlayer in this stub, unlike Unity, which gives the platform the player is
		/// running on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		// GAME_STREAMING_ASSETS, else the first folder StreamingAssets found walking up from the working directory.
		public static string streamingAssetsPath
		{
			get
			{
				string env = Environment.GetEnvironmentVariable("GAME_STREAMING_ASSETS");
				if (!string.IsNullOrEmpty(env)) return env;
				for (DirectoryInfo d = new DirectoryInfo(Directory.GetCurrentDirectory()); d != null; d = d.Parent)
					if (Directory.Exists(Path.Combine(d.FullName, "StreamingAssets"))) return Path.Combine(d.FullName, "StreamingAssets");
				return Path.Combine(Directory.GetCurrentDirectory(), "StreamingAssets");
			}
		}

		// GAME_PERSISTENT_DATA, else .persistent beside StreamingAssets.
		public static string persistentDataPath
		{
			get
			{
				string env = Environment.GetEnvironmentVariable("GAME_PERSISTENT_DATA");
				return !string.IsNullOrEmpty(env) ? env : Path.Combine(Path.GetDirectoryName(Path.GetFullPath(streamingAssetsPath)), ".persistent");
			}
		}

		/// <summary>
		/// This stub only logs the URL, unlike Unity, which opens it in the default browser.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
		public static void Quit() { Debug.Log("Application.Quit"); EngineHost.QuitRequested = true; }
	}

	// Kept as escaped key=value lines in PlayerPrefs.txt under Application.persistentDataPath.
	public static class PlayerPrefs
	{
		internal static Dictionary<string, string> data;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, string> Data
		{
			get
			{
				if (data != null) return data;
				data = new Dictionary<string, string>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						int i = line.IndexOf('=');
						if (i > 0) data[Uri.UnescapeDataString(line.Substring(0, i))] = Uri.UnescapeDataString(line.Substring(i + 1));
					}
				return data;
			}
		}

		static void Set(string key, string value)
		{
			Data[key] = value;
			Save();
		}

		static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in data) lines.Add(Uri.EscapeDataString(kv.Key) + "=" + Uri.EscapeDataString(kv.Value));
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, lines);
		}

		public static float GetFloat(string key, float defaultValue)
		{
			string s;
			float f;
			return Data.TryGetValue(key, out s) && float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : defaultValue;
		}
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue)
		{
			string s;
			return Data.TryGetValue(key, out s) ? s : defaultValue;
		}
		public static void SetString(string key, string value) { Set(key, value); }
		public static void DeleteKey(string key) { if (Data.Remove(key)) Save(); }
	}

	// No art ships: prefabs load as blank placeholders, other assets as blank objects, named after the path's last part.
	public static class Resources
	{
		public static Object Load(string path) { return Load(path, typeof(GameObject)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		/// <summary>
		/// Does nothing in this stub, unlike Unity, which unloads the asset from memory.
		/// </summary>
		public static void UnloadAsset(Object assetToUnload) { }

		static Object Load(string path, Type type)
		{
			string key = type.Name + ":" + path;
			Object o;
			if (EngineHost.assets.TryGetValue(key, out o)) return o;
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (type.IsAssignableFrom(typeof(GameObject))) o = EngineHost.Placeholder(name);
			else { o = (Object)Activator.CreateInstance(type, true); o._name = name; }
			return EngineHost.assets[key] = o;
		}
	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction { internal Coroutine() { } }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// A real HTTP GET on a background task; a coroutine yielding it resumes when it is done.
	public class WWW
	{
		static readonly HttpClient http = new HttpClient(new HttpClientHandler { UseProxy = false });
		volatile bool done;
		string body = "", fault;

		public WWW(string url) { Task.Run(() => Get(url)); }

		async Task Get(string url)
		{
			try
			{
				using (HttpResponseMessage r = await http.GetAsync(url))
				{
					body = Encoding.UTF8.GetString(await r.Content.ReadAsByteArrayAsync());
					if (!r.IsSuccessStatusCode) fault = (int)r.StatusCode + " " + r.ReasonPhrase;
				}
			}
			catch (Exception e) { fault = e.Message; }
			done = true;
		}

		public bool isDone { get { return done; } }
		public string text { get { return done ? body : ""; } }
		public string error { get { return done ? fault : null; } }
		// Spaces become '+', other reserved characters UTF-8 %XX (form-url encoding).
		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
	}

	// The phone SDK (sign-in, billing) is not rebuilt: calls are logged and do nothing, so no purchase ever completes.
	public class AndroidJavaObject
	{
		readonly string className;
		public AndroidJavaObject(string className) { this.className = className; }
		public void Call(string methodName, params object[] args)
		{
			Debug.Log("AndroidJavaObject " + className + "." + methodName + "(" + string.Join(", ", args) + "): no Android SDK here, nothing done");
		}
		public FieldType GetStatic<FieldType>(string fieldName)
		{
			Debug.Log("AndroidJavaObject " + className + "." + fieldName + ": no Android SDK here");
			return typeof(FieldType) == typeof(AndroidJavaObject) ? (FieldType)(object)new AndroidJavaObject(className + "." + fieldName) : default(FieldType);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
