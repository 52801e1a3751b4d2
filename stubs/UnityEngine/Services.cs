// Stand-in for the Unity engine (UnityEngine): engine services without a device. Debug (to stderr), PlayerPrefs
// (a JSON file), Application (platform setting, scene loading, Quit), AsyncOperation, Resources (files under a
// folder, prefabs from builders the host registers), Input (only keys the host presses), Physics (no hits), Ray,
// Screen and iPhoneUtils (movies are only logged).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
		public static void LogException(Exception exception) { Console.Error.WriteLine("Exception: " + exception); }
	}

	// Kept in a JSON file, written on every set and read on first use.
	public static class PlayerPrefs
	{
		sealed class Store
		{
			public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
		}

		static string s_FilePath = Environment.GetEnvironmentVariable("GAME_PREFS_FILE") is string env && env != "" ? env : "playerprefs.json";
		static Store s_Store;

		public static string FilePath
		{
			get { return s_FilePath; }
			set { s_FilePath = value; s_Store = null; }
		}

		static Store Data
		{
			get
			{
				if (s_Store == null)
				{
					s_Store = File.Exists(s_FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(s_FilePath)) : null;
					if (s_Store == null) s_Store = new Store();
				}
				return s_Store;
			}
		}

		static void Write()
		{
			string dir = Path.GetDirectoryName(Path.GetFullPath(s_FilePath));
			if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
			File.WriteAllText(s_FilePath, JsonSerializer.Serialize(s_Store, new JsonSerializerOptions { WriteIndented = true }));
		}

		static void Remove(string key)
		{
			Data.Ints.Remove(key); Data.Floats.Remove(key); Data.Strings.Remove(key);
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { int v; return Data.Ints.TryGetValue(key, out v) ? v : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { float v; return Data.Floats.TryGetValue(key, out v) ? v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { string v; return Data.Strings.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { Remove(key); Data.Ints[key] = value; Write(); }
		public static void SetFloat(string key, float value) { Remove(key); Data.Floats[key] = value; Write(); }
		public static void SetString(string key, string value) { Remove(key); Data.Strings[key] = value ?? ""; Write(); }
		public static void Save() { Write(); }
	}

	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4, WindowsWebPlayer = 5,
		WindowsEditor = 7, IPhonePlayer = 8, PS3 = 9, XBOX360 = 10, Android = 11, LinuxPlayer = 13, WP8Player = 18,
	}

	public static class Application
	{
		/// <summary>
		/// The platform can be set in this stub and starts as Android, while Unity's platform is
		/// read-only and names the device the player runs on.
		/// </summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;

		public static string loadedLevelName { get { return PlayerLoop.SceneName(PlayerLoop.s_LoadedLevel); } }

		public static void LoadLevel(string name)
		{
			int index = PlayerLoop.SceneIndex(name);
			if (index < 0) Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			else PlayerLoop.RequestLoad(index);
		}
		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= PlayerLoop.SceneCount) Debug.LogError("Level " + index + " couldn't be loaded because it has not been added to the build settings.");
			else PlayerLoop.RequestLoad(index);
		}
		public static AsyncOperation LoadLevelAsync(string name)
		{
			int index = PlayerLoop.SceneIndex(name);
			if (index < 0)
			{
				Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return null;
			}
			return LoadLevelAsync(index);
		}
		public static AsyncOperation LoadLevelAsync(int index)
		{
			AsyncOperation op = new AsyncOperation(index);
			PlayerLoop.s_AsyncOps.Add(op);
			return op;
		}

		public static void Quit() { PlayerLoop.QuitRequested = true; }
	}

	// A scene load in the background: progress rises over a few frames, then the scene loads at the end of a frame.
	public class AsyncOperation : YieldInstruction
	{
		const int Frames = 4;
		readonly int m_Level;
		int m_Frames;

		internal AsyncOperation(int level) { m_Level = level; }
		public bool isDone { get; private set; }
		public float progress { get; private set; }
		public bool allowSceneActivation { get; set; } = true;

		internal void Tick()
		{
			if (isDone) return;
			m_Frames++;
			// The progress here follows a fixed four frames, where in Unity it depends on the
			// load: ticks one to three give 0.3, 0.6 and 0.9, and the scene loads on the fourth.
			// With allowSceneActivation false it holds at 0.9 and stays not done, as in Unity.
			progress = m_Frames >= Frames - 1 ? 0.9f : m_Frames * 0.9f / (Frames - 1);
			if (m_Frames < Frames || !allowSceneActivation) return;
			PlayerLoop.LoadScene(m_Level);
			progress = 1f;
			isDone = true;
		}
	}

	public static class Resources
	{
		public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");
		static readonly Dictionary<string, Func<GameObject>> s_Builders = new Dictionary<string, Func<GameObject>>();
		static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

		// A prefab for Resources.Load(path): the builder makes it once (as an asset, outside the scene).
		public static void RegisterPrefab(string path, Func<GameObject> build) { s_Builders[path] = build; }

		internal static void Reset() { s_Builders.Clear(); s_Loaded.Clear(); }

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type type)
		{
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if ((type == typeof(Object) && !s_Builders.ContainsKey(path)) || type == typeof(TextAsset))
			{
				foreach (string ext in new[] { ".json", ".txt", ".bytes" })
				{
					string file = Path.Combine(Root, path + ext);
					if (File.Exists(file)) return new TextAsset(File.ReadAllBytes(file)) { name = name };
				}
				if (type == typeof(TextAsset)) return null;
			}
			if (type == typeof(Object) || type == typeof(GameObject)) return Prefab(path, name);
			if (typeof(Component).IsAssignableFrom(type))
			{
				GameObject prefab = Prefab(path, name);
				Component c = prefab.GetComponent(type);
				if (c == null && !type.IsAbstract) c = prefab.AddComponent(type);
				return c;
			}
			string key = type.FullName + ":" + path;
			Object o;
			if (!s_Loaded.TryGetValue(key, out o))
			{
				if (type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null) return null;
				o = (Object)Activator.CreateInstance(type);
				o.name = name;
				s_Loaded[key] = o;
			}
			return o;
		}

		static GameObject Prefab(string path, string name)
		{
			Object o;
			string key = "prefab:" + path;
			if (s_Loaded.TryGetValue(key, out o) && o) return (GameObject)o;
			Func<GameObject> build;
			// With no builder registered, any path gives a new empty GameObject named after its
			// last part, and a Component type is added to it. Unity returns null for a path that
			// has no asset.
			if (!s_Builders.TryGetValue(path, out build)) build = () => new GameObject(name);
			GameObject go = PlayerLoop.BuildAsset(build);
			s_Loaded[key] = go;
			return go;
		}
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
		A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109,
		N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
		Delete = 127, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Insert = 277, Home = 278, End = 279,
		PageUp = 280, PageDown = 281, F1 = 282, F2 = 283, F3 = 284, F4 = 285, F5 = 286, F6 = 287, F7 = 288, F8 = 289,
		F9 = 290, F10 = 291, F11 = 292, F12 = 293, Menu = 319, Mouse0 = 323, Mouse1 = 324, Mouse2 = 325,
	}

	public struct Touch
	{
		public Vector2 position { get; set; }
	}

	// No device: no touches, no mouse, only the keys the host presses with PressKey.
	public static class Input
	{
		static readonly HashSet<KeyCode> s_Pressed = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();

		// The key goes down for the next frame: GetKeyDown is true during that one frame.
		public static void PressKey(KeyCode key) { s_Pressed.Add(key); }

		internal static void BeginFrame()
		{
			s_Down.Clear();
			s_Down.UnionWith(s_Pressed);
			s_Pressed.Clear();
		}
		internal static void EndFrame() { s_Down.Clear(); }
		internal static void Reset() { s_Pressed.Clear(); s_Down.Clear(); }

		public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
		/// <summary>
		/// Always 0 in this stub, where Unity reports the axis from the input device.
		/// </summary>
		public static float GetAxis(string axisName) { return 0f; }
		public static int touchCount { get { return 0; } }
		public static Touch GetTouch(int index) { throw new IndexOutOfRangeException("Index out of bounds."); }
	}

	public struct Ray
	{
		Vector3 m_Direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; m_Direction = direction.normalized; }
		public Vector3 origin { get; set; }
		public override string ToString() { return "Origin: " + origin + ", Dir: " + m_Direction; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	// No physics world: rays hit nothing.
	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { hitInfo = default(RaycastHit); return false; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 480 by 800 here, where Unity reports the size of the actual screen or window.
		/// </summary>
		public static int width { get; private set; } = 480;
		public static int height { get; private set; } = 800;
	}

	public enum iPhoneMovieControlMode { Full = 0, Minimal = 1, CancelOnTouch = 2, CancelOnInput = 2, Hidden = 3 }
	public enum iPhoneMovieScalingMode { None = 0, AspectFit = 1, AspectFill = 2, Fill = 3 }

	public static class iPhoneUtils
	{
		public static void PlayMovie(string path, Color bgColor, iPhoneMovieControlMode controlMode, iPhoneMovieScalingMode scalingMode)
		{
			Debug.Log("iPhoneUtils.PlayMovie: " + path + " (" + controlMode + ", " + scalingMode + ")");
		}
	}
}
