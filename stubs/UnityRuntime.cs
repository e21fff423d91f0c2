// Stand-in for the Unity engine's runtime services: Time, Input, Debug (prints to standard output),
// PlayerPrefs (kept in a file whose path can be set), Resources (the JSON assets in Resources/, one
// instance per asset), Application, Screen and Social (prints what it would show). Only the members
// the game's scripts call; Unity is not rebuilt.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
	public enum KeyCode { None, Space, Escape, PageUp, PageDown, UpArrow, DownArrow, LeftArrow, RightArrow }
	public enum RuntimePlatform { Android, IPhonePlayer }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum ScreenOrientation { Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, Landscape = LandscapeLeft }

	public static class Time
	{
		/// <summary>
		/// Here time, frameCount and unscaledDeltaTime are plain writable fields, whereas Unity
		/// exposes them as read-only properties that the engine advances.
		/// </summary>
		public static float time, timeScale = 1f, fixedDeltaTime = 0.02f, unscaledDeltaTime;
		public static int frameCount;
		internal static float frameDeltaTime, levelLoadTime;
		internal static bool inFixedStep;
		public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : frameDeltaTime; } }
		public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		public static Vector3 mousePosition;

		public static void PressKey(KeyCode key) { held.Add(key); down.Add(key); }
		public static void ReleaseKey(KeyCode key) { held.Remove(key); up.Add(key); }
		internal static void EndFrame() { down.Clear(); up.Clear(); }

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		/// <summary>
		/// Only "Jump" is wired, to Space, and any other name returns false here, unlike Unity,
		/// which reads buttons from the Input Manager and throws ArgumentException for an undefined
		/// one.
		/// </summary>
		public static bool GetButton(string button) { return button == "Jump" && GetKey(KeyCode.Space); }
		/// <summary>
		/// This gives -1, 0 or 1 the moment keys change, and 0 for an unknown name. Unity smooths
		/// keyboard axes over frames by their sensitivity and gravity settings and throws for
		/// unknown axis names.
		/// </summary>
		public static float GetAxis(string axis)
		{
			if (axis == "Horizontal") return (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0);
			if (axis == "Vertical") return (GetKey(KeyCode.UpArrow) ? 1 : 0) - (GetKey(KeyCode.DownArrow) ? 1 : 0);
			return 0;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void LogException(Exception e) { Console.WriteLine("Exception: " + e); }
		/// <summary>
		/// Empty here; Unity draws the ray as a line in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir) { }
	}

	/// <summary>Typed keys kept in a JSON file; written at the end of each frame, like Unity's own save.</summary>
	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		static string filePath = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "PlayerPrefs.json";
		static Store store;
		static bool dirty;

		public static string path
		{
			get { return filePath; }
			set { filePath = value; store = null; }
		}

		static Store Data
		{
			get
			{
				if (store == null)
					store = File.Exists(filePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(filePath)) : new Store();
				return store;
			}
		}

		static void Remove(string key) { Data.ints.Remove(key); Data.floats.Remove(key); Data.strings.Remove(key); dirty = true; }
		public static bool HasKey(string key) { return Data.ints.ContainsKey(key) || Data.floats.ContainsKey(key) || Data.strings.ContainsKey(key); }
		public static void SetInt(string key, int value) { Remove(key); Data.ints[key] = value; }
		public static void SetFloat(string key, float value) { Remove(key); Data.floats[key] = value; }
		public static void SetString(string key, string value) { Remove(key); Data.strings[key] = value; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { int v; return Data.ints.TryGetValue(key, out v) ? v : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0); }
		public static float GetFloat(string key, float defaultValue) { float v; return Data.floats.TryGetValue(key, out v) ? v : defaultValue; }
		public static string GetString(string key) { return GetString(key, string.Empty); }
		public static string GetString(string key, string defaultValue) { string v; return Data.strings.TryGetValue(key, out v) ? v : defaultValue; }

		public static void Save()
		{
			if (!dirty) return;
			dirty = false;
			File.WriteAllText(filePath, JsonSerializer.Serialize(Data, new JsonSerializerOptions { WriteIndented = true }));
		}
	}

	/// <summary>
	/// Assets are JSON files under Resources/ beside the program; a field holding another asset holds
	/// its path. Each path loads once, so the same asset is always the same instance. Art and sound
	/// that have no file are blank placeholders.
	/// </summary>
	public static class Resources
	{
		public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, Converters = { new JsonStringEnumConverter() } };

		public static Object Load(string path, Type type)
		{
			Object o;
			if (loaded.TryGetValue(path, out o)) return type.IsInstanceOfType(o) ? o : null;
			string file = Path.Combine(root, path + ".json");
			if (File.Exists(file))
			{
				o = (Object)Activator.CreateInstance(type);
				o.name = Path.GetFileName(path);
				loaded[path] = o;
				foreach (JsonProperty p in JsonDocument.Parse(File.ReadAllText(file)).RootElement.EnumerateObject())
					Assign(o, p.Name, p.Value);
			}
			else if (type == typeof(Texture2D) || type == typeof(AudioClip) || type == typeof(Sprite))
			{
				o = (Object)Activator.CreateInstance(type);
				o.name = Path.GetFileName(path);
				loaded[path] = o;
			}
			return o;
		}

		public static Object[] LoadAll(string path, Type type)
		{
			List<Object> list = new List<Object>();
			string dir = Path.Combine(root, path);
			if (!Directory.Exists(dir)) return list.ToArray();
			string[] files = Directory.GetFiles(dir, "*.json");
			Array.Sort(files, StringComparer.Ordinal);
			foreach (string f in files)
			{
				Object o = Load(path + "/" + Path.GetFileNameWithoutExtension(f), type);
				if (o != null) list.Add(o);
			}
			return list.ToArray();
		}

		static void Assign(Object target, string member, JsonElement value)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(member, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
				if (f != null) { f.SetValue(target, Convert(value, f.FieldType)); return; }
				PropertyInfo p = t.GetProperty(member, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
				if (p != null && p.CanWrite) { p.SetValue(target, Convert(value, p.PropertyType)); return; }
			}
			throw new InvalidDataException(target.name + " has no field " + member);
		}

		static object Convert(JsonElement value, Type type)
		{
			if (typeof(Object).IsAssignableFrom(type)) return Load(value.GetString(), type);
			if (type.IsArray && typeof(Object).IsAssignableFrom(type.GetElementType()))
			{
				Array a = Array.CreateInstance(type.GetElementType(), value.GetArrayLength());
				int i = 0;
				foreach (JsonElement e in value.EnumerateArray()) a.SetValue(Load(e.GetString(), type.GetElementType()), i++);
				return a;
			}
			return JsonSerializer.Deserialize(value.GetRawText(), type, options);
		}
	}

	public static class Application
	{
		public static string loadedLevelName = string.Empty;
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		/// <summary>The scene is loaded at the end of the current frame, as Unity does.</summary>
		public static void LoadLevel(string name) { EngineLoop.pendingScene = name; }
		public static void Quit() { Debug.Log("[engine] application quit"); EngineLoop.quitRequested = true; }
		/// <summary>
		/// Only logs the address; Unity hands it to the device's browser or to the app registered
		/// for it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("[engine] open URL " + url); }
		public static void CaptureScreenshot(string file) { Debug.Log("[engine] screenshot " + file + " (no renderer: nothing written)"); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 and never updated, whereas Unity reports the current window or
		/// display size.
		/// </summary>
		public static int width = 1280, height = 720;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
	}

	/// <summary>The platform's game service: prints what it would show.</summary>
	public static class Social
	{
		public static void ShowLeaderboardUI() { Debug.Log("[social] leaderboard shown"); }
		public static void ShowAchievementsUI() { Debug.Log("[social] achievements shown"); }
	}
}
