// Stand-in for the Unity engine's static services (Time, Input, Screen, Application, PlayerPrefs, Resources, Debug, WWW), written for the Krog game; not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
		public static int frameCount { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		internal static float levelLoadedAt;
		public static float timeSinceLevelLoad => time - levelLoadedAt;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		KeypadEnter = 271, UpArrow = 273, DownArrow, RightArrow, LeftArrow,
		Mouse0 = 323, Mouse1, Mouse2,
		Joystick1Button0 = 350, Joystick1Button1, Joystick1Button2, Joystick1Button3
	}

	public static class Input
	{
		internal static Vector3 mouse;
		internal static bool[] held = new bool[3], down = new bool[3], up = new bool[3];
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static Touch[] touchList = new Touch[0];
		internal static void Reset()
		{
			mouse = Vector3.zero; held = new bool[3]; down = new bool[3]; up = new bool[3];
			keys.Clear(); keysDown.Clear(); keysUp.Clear(); axes.Clear(); touchList = new Touch[0];
		}

		public static Vector3 mousePosition => mouse;
		public static bool GetMouseButton(int b) => held[b];
		public static bool GetMouseButtonDown(int b) => down[b];
		public static bool GetMouseButtonUp(int b) => up[b];
		static int Mouse(KeyCode k) => k >= KeyCode.Mouse0 && k <= KeyCode.Mouse2 ? k - KeyCode.Mouse0 : -1;
		public static bool GetKey(KeyCode k) => Mouse(k) >= 0 ? held[Mouse(k)] : keys.Contains(k);
		public static bool GetKeyDown(KeyCode k) => Mouse(k) >= 0 ? down[Mouse(k)] : keysDown.Contains(k);
		public static bool GetKeyUp(KeyCode k) => Mouse(k) >= 0 ? up[Mouse(k)] : keysUp.Contains(k);
		public static float GetAxis(string name) => axes.TryGetValue(name, out var v) ? v : 0;
		public static Touch[] touches => touchList.ToArray();
		public static int touchCount => touchList.Length;
		public static Touch GetTouch(int i) => touchList[i];
	}

	public struct Resolution { public int width, height; }
	public static class Screen
	{
		public static int width { get; internal set; } = 1024;
		public static int height { get; internal set; } = 768;
		public static bool fullScreen;
		internal static Resolution native = new Resolution { width = 1920, height = 1080 };
		public static Resolution currentResolution => native;
		public static Resolution[] resolutions => new[] { new Resolution { width = 800, height = 600 }, new Resolution { width = 1024, height = 768 }, native };
		/// <summary>
		/// The new size applies at once here. In Unity a resolution change takes effect only after
		/// the current frame ends.
		/// </summary>
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public class AsyncOperation : YieldInstruction { }

	public static class Application
	{
		internal static List<string> levels = new List<string>();
		internal static List<string> opened = new List<string>();
		internal static bool quit;
		public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.LinuxPlayer;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; } = "";
		public static int levelCount => levels.Count;

		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= levels.Count) { Debug.LogError("Level " + index + " couldn't be loaded because it has not been added to the build settings."); return; }
			Engine.pendingLevel = levels[index];
		}
		public static void LoadLevel(string name)
		{
			if (!levels.Contains(name)) { Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings."); return; }
			Engine.pendingLevel = name;
		}
		public static void OpenURL(string url) => opened.Add(url);
		public static void Quit() => quit = true;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in this dictionary for the life of the process and are never written to
		/// disk. Unity's PlayerPrefs persist between runs.
		/// </summary>
		internal static Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key) => GetFloat(key, 0);
		public static float GetFloat(string key, float defaultValue) => prefs.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void SetFloat(string key, float value) => prefs[key] = value;
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static void DeleteAll() => prefs.Clear();
	}

	public static class Resources
	{
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();
		// A path with no registered asset gives a blank placeholder: a prefab named after the path, or a blank object of the asked type.
		public static Object Load(string path) => Load(path, typeof(Object));
		public static Object Load(string path, Type type)
		{
			if (assets.TryGetValue(path, out var a) && type.IsInstanceOfType(a)) return a;
			// Unity returns null for a path with no asset. This stub makes a placeholder instead,
			// except for Component types, which get null.
			if (type == typeof(Object) || type == typeof(GameObject))
			{
				var go = new GameObject(path.Split('/').Last(), false);
				assets[path] = go;
				return go;
			}
			if (typeof(Component).IsAssignableFrom(type)) return null;
			var blank = (Object)Activator.CreateInstance(type);
			blank.name = path.Split('/').Last();
			return blank;
		}
		public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
	}

	public static class Debug
	{
		public static void Log(object message) => Host.Print(message);
		public static void LogError(object message) => Host.Print(message);
	}

	public enum iPhoneNetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaWiFiNetwork }
	public static class iPhoneSettings
	{
		public static iPhoneNetworkReachability internetReachability { get; internal set; } = iPhoneNetworkReachability.ReachableViaWiFiNetwork;
	}

	// Reads its URL for real: a file:// path, or an http address on this machine.
	public class WWW
	{
		public string url;
		public byte[] bytes;
		public string error;
		public bool isDone { get; private set; }
		/// <summary>
		/// The whole download runs inside the constructor, so isDone is already true when it
		/// returns. Unity's WWW fetches in the background, and isDone stays false until the data
		/// arrives.
		/// </summary>
		public WWW(string url)
		{
			this.url = url;
			try
			{
				if (url.StartsWith("file://")) bytes = File.ReadAllBytes(new Uri(url).LocalPath);
				else using (var client = new System.Net.Http.HttpClient { Timeout = TimeSpan.FromSeconds(10) }) bytes = client.GetByteArrayAsync(url).GetAwaiter().GetResult();
			}
			catch (Exception e) { error = e.Message; }
			isDone = true;
		}
		public Texture2D texture => bytes == null || bytes.Length == 0 ? null : new Texture2D { name = url };
	}
}
