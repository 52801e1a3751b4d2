// Stand-in for the Unity engine (UnityEngine): the player loop. Frames with a fixed simulated frame time,
// the component lifecycle (Awake/OnEnable/Start/Update/LateUpdate/OnDisable/OnDestroy), deferred Destroy,
// scenes built by builders that the host registers, and Time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		public static float FrameTime = 1f / 30f;   // simulated seconds per frame (unscaled)
		public static bool QuitRequested;            // set by Application.Quit()
		public static readonly List<Exception> Exceptions = new List<Exception>();   // thrown by game code called from the loop (logged, as Unity does)

		static readonly List<GameObject> s_Objects = new List<GameObject>();      // scene objects, creation order
		static readonly List<Component> s_Components = new List<Component>();     // scene components (not Transform), creation order
		static readonly List<KeyValuePair<string, Action<SceneBuilder>>> s_Scenes = new List<KeyValuePair<string, Action<SceneBuilder>>>();
		static readonly List<KeyValuePair<Object, double>> s_Destroys = new List<KeyValuePair<Object, double>>();
		internal static readonly List<AsyncOperation> s_AsyncOps = new List<AsyncOperation>();
		internal static readonly Dictionary<string, int> s_ListCounts = new Dictionary<string, int>();
		static int s_AssetDepth, s_DeferDepth;
		static List<GameObject> s_Session;     // objects made by the current prefab build
		static List<GameObject> s_Deferred;    // objects waiting for Awake at the end of a deferred build
		static int s_PendingLevel = -1;
		internal static int s_LoadedLevel = -1;
		internal static bool s_InFrame;
		static bool s_Loading;

		// All scene objects (roots and children) in creation order.
		public static IEnumerable<GameObject> SceneObjects
		{
			get
			{
				foreach (GameObject go in s_Objects.ToArray())
					if (!go.m_Destroyed) yield return go;
			}
		}

		// ---- scenes

		public static void RegisterScene(string name, Action<SceneBuilder> build)
		{
			s_Scenes.Add(new KeyValuePair<string, Action<SceneBuilder>>(name, build));
		}
		internal static int SceneIndex(string name) { return s_Scenes.FindIndex(s => s.Key == name); }
		internal static int SceneCount { get { return s_Scenes.Count; } }
		internal static string SceneName(int index) { return index >= 0 && index < s_Scenes.Count ? s_Scenes[index].Key : ""; }

		// Application.LoadLevel: at the end of the frame, or at once outside a frame.
		internal static void RequestLoad(int index)
		{
			if (s_InFrame || s_Loading) s_PendingLevel = index;
			else LoadScene(index);
		}

		internal static void LoadScene(int index)
		{
			foreach (GameObject go in s_Objects.ToArray())
				if (!go.m_Destroyed && go.transform.m_Parent == null && !go.m_DontDestroy) DestroyNow(go);
			s_Objects.RemoveAll(o => o.m_Destroyed);
			s_LoadedLevel = index;
			s_Loading = true;
			try
			{
				BeginDefer();
				try { s_Scenes[index].Value(new SceneBuilder()); }
				catch (Exception e) { Report(e); }
				EndDefer(true);
			}
			finally { s_Loading = false; }
		}

		// ---- object registry and deferred builds

		internal static void OnCreate(GameObject go)
		{
			if (s_AssetDepth > 0) { go.m_Asset = true; s_Session.Add(go); return; }
			s_Objects.Add(go);
			if (s_DeferDepth > 0) { go.m_Pending = true; s_Deferred.Add(go); }
		}

		internal static void OnAddComponent(Component c)
		{
			GameObject go = c.m_GameObject;
			if (go.m_Asset) return;
			s_Components.Add(c);
			if (!go.m_Pending && go.activeInHierarchy) WakeComponent(c);
		}

		// Objects made between BeginDefer and EndDefer are awoken at the end in creation order, after a scene
		// load has filled them with placeholders.
		internal static void BeginDefer()
		{
			if (s_DeferDepth++ == 0) s_Deferred = new List<GameObject>();
		}
		internal static void EndDefer(bool fill)
		{
			if (s_DeferDepth > 1) { s_DeferDepth--; return; }
			List<GameObject> list = s_Deferred;
			try { if (fill) Placeholders.Fill(list, false); }   // still deferred: the placeholders join the list
			finally { s_DeferDepth = 0; s_Deferred = null; }
			foreach (GameObject go in list) go.m_Pending = false;
			foreach (GameObject go in list)
				if (!go.m_Destroyed && go.activeInHierarchy) Wake(go);
		}

		// A prefab: built outside the scene, filled with placeholders, never awoken.
		internal static GameObject BuildAsset(Func<GameObject> build)
		{
			List<GameObject> outer = s_Session;
			s_Session = new List<GameObject>();
			s_AssetDepth++;
			GameObject go = null;
			try
			{
				go = build();
				Placeholders.Fill(s_Session, true);
			}
			finally { s_AssetDepth--; s_Session = outer; }
			return go;
		}
		// Where placeholders look for an existing game component: the prefab being built, or the scene.
		internal static IEnumerable<GameObject> SessionObjects { get { return s_AssetDepth > 0 ? s_Session : s_Objects; } }

		// ---- lifecycle

		internal static void Report(Exception e)
		{
			if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			Exceptions.Add(e);
			Debug.LogException(e);
		}

		internal static object Call(object target, MethodInfo m, object[] args)
		{
			if (m == null) return null;
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
			catch (ArgumentException e) { Report(e); }
			return null;
		}

		static void WakeComponent(Component c)
		{
			if (c.m_Destroyed) return;
			LifeCycle lc = LifeCycle.Of(c.GetType());
			if (!c.m_Awoken)
			{
				c.m_Awoken = true;
				Call(c, lc.Awake, null);
			}
			Behaviour b = c as Behaviour;
			if (b != null && b.m_Enabled && !b.m_EnableCalled && !b.m_Destroyed && b.m_GameObject.activeInHierarchy)
			{
				b.m_EnableCalled = true;
				Call(b, lc.OnEnable, null);
			}
		}

		static void Wake(GameObject go)
		{
			foreach (Component c in go.m_Components.ToArray())
			{
				if (!go.activeInHierarchy || go.m_Destroyed) return;
				if (!(c is Transform)) WakeComponent(c);
			}
		}

		static void Sleep(GameObject go)
		{
			foreach (Component c in go.m_Components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (b != null && b.m_EnableCalled)
				{
					b.m_EnableCalled = false;
					Call(b, LifeCycle.Of(b.GetType()).OnDisable, null);
				}
				if (c is MonoBehaviour) Coroutines.Stop((MonoBehaviour)c, co => true);
			}
		}

		// Runs a change of active flags or parents, then OnEnable/OnDisable where activeInHierarchy changed.
		internal static void ChangeHierarchy(GameObject go, Action change)
		{
			if (go.m_Asset || go.m_Pending || go.m_Destroyed) { change(); return; }
			List<Transform> subtree = go.transform.Walk().ToList();
			bool[] was = subtree.Select(t => t.gameObject.activeInHierarchy).ToArray();
			change();
			for (int i = 0; i < subtree.Count; i++)
			{
				GameObject g = subtree[i].gameObject;
				if (g.m_Pending || g.m_Asset || g.m_Destroyed) continue;
				bool now = g.activeInHierarchy;
				if (was[i] && !now) Sleep(g);
				else if (!was[i] && now) Wake(g);
			}
		}

		internal static void OnEnabledChanged(Behaviour b)
		{
			GameObject go = b.m_GameObject;
			if (go.m_Asset || go.m_Pending || !b.m_Awoken || b.m_Destroyed) return;
			if (b.m_Enabled && !b.m_EnableCalled && go.activeInHierarchy)
			{
				b.m_EnableCalled = true;
				Call(b, LifeCycle.Of(b.GetType()).OnEnable, null);
			}
			else if (!b.m_Enabled && b.m_EnableCalled)
			{
				b.m_EnableCalled = false;
				Call(b, LifeCycle.Of(b.GetType()).OnDisable, null);
			}
		}

		// ---- destroy

		internal static void ScheduleDestroy(Object obj, float t)
		{
			s_Destroys.Add(new KeyValuePair<Object, double>(obj, Time.s_Time + t));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.m_Destroyed) return;
			GameObject go = obj as GameObject;
			Component comp = obj as Component;
			if (go != null)
			{
				List<Transform> subtree = go.transform.Walk().ToList();
				bool live = !go.m_Asset && !go.m_Pending;
				foreach (Transform t in subtree)
					if (live && t.gameObject.activeInHierarchy) Sleep(t.gameObject);
				foreach (Transform t in subtree)
				{
					foreach (Component c in t.gameObject.m_Components.ToArray())
						DestroyComponent(c, false);
					t.gameObject.m_Destroyed = true;
				}
				if (go.transform.m_Parent != null) go.transform.m_Parent.m_Children.RemoveAll(t => ReferenceEquals(t, go.transform));
			}
			else if (comp != null)
			{
				if (comp is Transform) { Debug.LogError("Can't destroy Transform component of '" + comp.name + "'."); return; }
				DestroyComponent(comp, true);
				comp.m_GameObject.m_Components.RemoveAll(c => ReferenceEquals(c, comp));
			}
			else obj.m_Destroyed = true;
		}

		static void DestroyComponent(Component c, bool disable)
		{
			if (c.m_Destroyed) return;
			Behaviour b = c as Behaviour;
			LifeCycle lc = LifeCycle.Of(c.GetType());
			if (disable && b != null && b.m_EnableCalled)
			{
				b.m_EnableCalled = false;
				Call(b, lc.OnDisable, null);
			}
			if (c.m_Awoken) Call(c, lc.OnDestroy, null);
			c.m_Destroyed = true;
			if (c is MonoBehaviour) Coroutines.Stop((MonoBehaviour)c, co => true);
		}

		// ---- frames

		public static void RunFrame()
		{
			s_InFrame = true;
			try
			{
				Time.s_FrameCount++;
				Time.s_DeltaTime = FrameTime * Time.timeScale;
				Time.s_Time += Time.s_DeltaTime;
				Time.s_Realtime += FrameTime;
				Input.BeginFrame();

				foreach (Component c in s_Components.ToArray())
				{
					Behaviour b = c as Behaviour;
					if (b == null || b.m_Started || !b.m_Awoken || !Runs(b)) continue;
					b.m_Started = true;
					object r = Call(b, LifeCycle.Of(b.GetType()).Start, null);
					if (r is System.Collections.IEnumerator && b is MonoBehaviour) ((MonoBehaviour)b).StartCoroutine((System.Collections.IEnumerator)r);
				}
				if (Time.timeScale > 0f)
				{
					Time.s_InFixed = true;
					while (Time.s_FixedTime + Time.fixedDeltaTime <= Time.s_Time + 1e-6)
					{
						Time.s_FixedTime += Time.fixedDeltaTime;
						CallAll(lc => lc.FixedUpdate);
					}
					Time.s_InFixed = false;
				}
				CallAll(lc => lc.Update);
				Coroutines.Tick(false);
				Invokes.Tick();
				Animation.Tick();
				CallAll(lc => lc.LateUpdate);
				Coroutines.Tick(true);

				List<KeyValuePair<Object, double>> due = s_Destroys.FindAll(d => d.Value <= Time.s_Time + 1e-6);
				s_Destroys.RemoveAll(d => d.Value <= Time.s_Time + 1e-6);
				foreach (KeyValuePair<Object, double> d in due)
					if (!d.Key.m_Destroyed) DestroyNow(d.Key);
				if (s_PendingLevel >= 0)
				{
					int level = s_PendingLevel;
					s_PendingLevel = -1;
					LoadScene(level);
				}
				foreach (AsyncOperation op in s_AsyncOps.ToArray()) op.Tick();
				s_AsyncOps.RemoveAll(op => op.isDone);
				s_Objects.RemoveAll(o => o.m_Destroyed);
				s_Components.RemoveAll(c => c.m_Destroyed);
				Input.EndFrame();
			}
			finally
			{
				s_InFrame = false;
				Time.s_InFixed = false;
			}
		}

		static bool Runs(Behaviour b)
		{
			return !b.m_Destroyed && b.m_Enabled && b.m_GameObject.activeInHierarchy;
		}

		// A pass calls the behaviours that run at its start and still run at their turn: one enabled or
		// shown during the pass joins the next pass of that kind.
		static void CallAll(Func<LifeCycle, MethodInfo> pick)
		{
			List<Behaviour> pass = new List<Behaviour>();
			foreach (Component c in s_Components)
			{
				Behaviour b = c as Behaviour;
				if (b != null && b.m_Started && Runs(b)) pass.Add(b);
			}
			foreach (Behaviour b in pass)
			{
				if (!Runs(b)) continue;
				MethodInfo m = pick(LifeCycle.Of(b.GetType()));
				if (m != null) Call(b, m, null);
			}
		}

		public static void RunFrames(int count)
		{
			for (int i = 0; i < count; i++) RunFrame();
		}

		public static void RunSeconds(float seconds)
		{
			RunFrames(Mathf.CeilToInt(seconds / FrameTime - 1e-4f));
		}

		public static bool RunUntil(Func<bool> done, int maxFrames)
		{
			for (int i = 0; i < maxFrames; i++)
			{
				if (done()) return true;
				RunFrame();
			}
			return done();
		}

		public static void Reset()
		{
			// Until none is left: an OnDisable may make an object anew (a singleton's first use).
			for (List<GameObject> roots; (roots = s_Objects.FindAll(go => !go.m_Destroyed && go.transform.m_Parent == null)).Count > 0; )
				foreach (GameObject go in roots) DestroyNow(go);
			s_Objects.Clear();
			s_Components.Clear();
			s_Scenes.Clear();
			s_Destroys.Clear();
			s_AsyncOps.Clear();
			s_ListCounts.Clear();
			s_AssetDepth = s_DeferDepth = 0;
			s_Session = s_Deferred = null;
			s_PendingLevel = s_LoadedLevel = -1;
			s_InFrame = s_Loading = false;
			QuitRequested = false;
			Exceptions.Clear();
			Coroutines.Clear();
			Invokes.Clear();
			Animation.s_All.Clear();
			Time.Reset();
			Input.Reset();
			Resources.Reset();
			Random.seed = Random.DefaultSeed;
		}
	}

	// Builds a scene: the host registers one per scene name with PlayerLoop.RegisterScene.
	public class SceneBuilder
	{
		// A root object of the scene with the given components (awoken after the whole scene is built).
		public GameObject Add(string name, bool active, params Type[] components)
		{
			GameObject go = new GameObject(name);
			go.m_ActiveSelf = active;
			foreach (Type t in components) go.AddComponent(t);
			return go;
		}

		// How many placeholders a List/array field of the owner type gets (default 0).
		public void ListCount(Type owner, string field, int count)
		{
			PlayerLoop.s_ListCounts[owner.FullName + "." + field] = count;
		}
	}

	// The lifecycle methods of a component type, found by reflection (public or private, inherited) and cached.
	internal sealed class LifeCycle
	{
		static readonly Dictionary<Type, LifeCycle> s_Cache = new Dictionary<Type, LifeCycle>();
		public MethodInfo Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy;

		public static LifeCycle Of(Type t)
		{
			LifeCycle lc;
			if (!s_Cache.TryGetValue(t, out lc))
			{
				lc = new LifeCycle
				{
					Awake = Find(t, "Awake"), OnEnable = Find(t, "OnEnable"), Start = Find(t, "Start"),
					FixedUpdate = Find(t, "FixedUpdate"), Update = Find(t, "Update"), LateUpdate = Find(t, "LateUpdate"),
					OnDisable = Find(t, "OnDisable"), OnDestroy = Find(t, "OnDestroy"),
				};
				s_Cache[t] = lc;
			}
			return lc;
		}

		static MethodInfo Find(Type t, string name)
		{
			for (; t != null && t != typeof(Component); t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null) return m;
			}
			return null;
		}
	}

	public static class Time
	{
		internal static double s_Time, s_Realtime, s_FixedTime;
		internal static float s_DeltaTime = PlayerLoop.FrameTime;
		internal static int s_FrameCount;
		internal static bool s_InFixed;
		static float s_TimeScale = 1f;

		public static float deltaTime { get { return s_InFixed ? fixedDeltaTime : s_DeltaTime; } }
		public static float unscaledDeltaTime { get { return PlayerLoop.FrameTime; } }
		public static float realtimeSinceStartup { get { return (float)s_Realtime; } }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static int frameCount { get { return s_FrameCount; } }
		public static float timeScale { get { return s_TimeScale; } set { s_TimeScale = Math.Max(0f, value); } }

		internal static void Reset()
		{
			s_Time = s_Realtime = s_FixedTime = 0;
			s_FrameCount = 0;
			s_TimeScale = 1f;
			s_DeltaTime = PlayerLoop.FrameTime;
			s_InFixed = false;
		}
	}
}
