// Stand-in for the Unity engine: time, input, resources, preferences, the application and the device,
// logging, GUI labels, downloads and the inspector's attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public enum KeyCode { Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum SystemLanguage { English }
	public enum ScreenOrientation { LandscapeLeft }

	public static class Time
	{
		public static float time { get; internal set; }
		/// <summary>
		/// Always one sixtieth of a second here, unlike Unity, where it is the measured length of
		/// the last frame.
		/// </summary>
		public static float deltaTime { get { return Player.FrameTime; } }
		public static int frameCount { get; internal set; }
		/// <summary>
		/// This equals the game clock, which only advances as frames are stepped, unlike Unity,
		/// which counts real seconds since start.
		/// </summary>
		public static float realtimeSinceStartup { get { return time; } }
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	// Fed by the host between frames: the mouse and keys; a press or release counts in the frame that follows it.
	public static class Input
	{
		internal static bool mouseHeld, mouseWasHeld, mouseDown, mouseUp;
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static readonly List<Touch> touchList = new List<Touch>();

		public static Vector3 mousePosition { get; internal set; }
		/// <summary>
		/// All three mouse calls ignore the button number and read the one pointer, unlike Unity,
		/// which tells buttons 0, 1 and 2 apart.
		/// </summary>
		public static bool GetMouseButton(int button) { return mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return mouseDown; }
		public static bool GetMouseButtonUp(int button) { return mouseUp; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static int touchCount { get { return touchList.Count; } }
		public static Touch[] touches { get { return touchList.ToArray(); } }
	}

	public static class Screen
	{
		/// <summary>
		/// The screen is a fixed 1280 by 720, unlike Unity, which reports the real display.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static ScreenOrientation orientation { get { return ScreenOrientation.LandscapeLeft; } }
	}

	public static class SystemInfo
	{
		public static string deviceModel { get { return "stand-in device"; } }
		public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
	}

	// The player settings are the host's to set.
	public static class Application
	{
		public static string productName { get; set; }
		public static string identifier { get; set; }
		public static string version { get; set; }
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		/// <summary>
		/// The URL is only recorded in the output; nothing is opened, unlike Unity.
		/// </summary>
		public static void OpenURL(string url) { Player.output.Add("open url " + url); }

		public static void Quit()
		{
			Player.quit = true;
			Player.output.Add("quit");
			Player.Close();
		}
	}

	// Kept in PlayerPrefs.json in the working folder; ints, floats and strings apart, as in Unity.
	public static class PlayerPrefs
	{
		internal class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		internal static Store store;
		static string path { get { return Path.Combine(Environment.CurrentDirectory, "PlayerPrefs.json"); } }
		static Store prefs { get { return store = store ?? (File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) : new Store()); } }

		public static int GetInt(string key, int defaultValue = 0) { return prefs.ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0) { return prefs.floats.TryGetValue(key, out float v) ? v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return prefs.strings.TryGetValue(key, out string v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { prefs.ints[key] = value; }
		public static void SetFloat(string key, float value) { prefs.floats[key] = value; }
		public static void SetString(string key, string value) { prefs.strings[key] = value; }
		public static void DeleteAll() { store = new Store(); }
		public static void Save() { File.WriteAllText(path, JsonSerializer.Serialize(prefs)); }
	}

	// Loads the host's prefabs, else from the Resources folder beside the program, by path without the file's ending; null when absent.
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			if (Player.resources.TryGetValue(path, out Object prefab))
				return prefab as T;
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			if (file == null)
				return null;
			byte[] data = File.ReadAllBytes(file);
			// Files become only audio clips or textures here; any other type gives null, unlike
			// Unity, which loads any asset type.
			Object asset = typeof(T) == typeof(AudioClip) ? AudioClip.FromWav(data) : typeof(T) == typeof(Texture2D) ? Texture2D.FromPng(data) : null;
			if (asset != null)
				asset.name = Path.GetFileName(path);
			return asset as T;
		}
	}

	// Reads file:// addresses at once; no other address is reachable from the stand-in.
	public class WWW
	{
		public readonly byte[] bytes;
		public readonly string error;

		public WWW(string url)
		{
			try
			{
				var uri = new Uri(url);
				if (uri.IsFile)
					bytes = File.ReadAllBytes(uri.LocalPath);
				else
					error = "no network in the stand-in: " + url;
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		public string text { get { return bytes == null ? null : Encoding.UTF8.GetString(bytes); } }
		public Texture2D texture { get { return bytes == null ? null : Texture2D.FromPng(bytes); } }
	}

	public class WWWForm
	{
		readonly Dictionary<string, string> fields = new Dictionary<string, string>();
		public void AddField(string field, string value) { fields[field] = value; }
		public void AddField(string field, int value) { fields[field] = value.ToString(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Player.output.Add("log " + message); }
		public static void LogError(object message) { Player.output.Add("error " + message); }
	}

	// The editor's drawing aids; the stand-in draws nothing.
	public static class Gizmos
	{
		public static Color color { get; set; }
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}

	public class GUIStyle
	{
	}

	public static class GUI
	{
		public static void Label(Rect position, string text, GUIStyle style) { if (!string.IsNullOrEmpty(text)) Player.labels.Add(text); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }

	[AttributeUsage(AttributeTargets.Field)]
	public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		internal readonly Type[] types;
		public RequireComponent(params Type[] types) { this.types = types; }
	}
}
