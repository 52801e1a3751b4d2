// Stand-in for the Unity engine (UnityEngine): Object, GameObject, Component, Behaviour, MonoBehaviour.
// The object model and lifecycle run by PlayerLoop (Runtime.cs), with no native engine behind them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int s_NextId;
		internal int m_InstanceId = NextId();
		internal static int NextId() { return ++s_NextId; }
		string m_Name = "";
		internal bool m_Destroyed;

		public virtual string name { get { return m_Name; } set { m_Name = value; } }
		public HideFlags hideFlags { get; set; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
		public override bool Equals(object other)
		{
			Object o = other as Object;
			if (other != null && (object)o == null) return false;
			return this == o;
		}
		public override int GetHashCode() { return m_InstanceId; }

		static bool IsNull(Object o) { return (object)o == null || o.m_Destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static Object Instantiate(Object original) { return Cloner.Clone(original, null, null); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original, null, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Cloner.Clone(original, position, rotation); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if (!IsNull(obj)) PlayerLoop.ScheduleDestroy(obj, t); }
		public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) PlayerLoop.DestroyNow(obj); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			// Marks the root of the hierarchy, so the whole tree of a child survives; Unity's
			// DontDestroyOnLoad only works on a root GameObject and warns for any other.
			if (go != null) go.transform.root.gameObject.m_DontDestroy = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in PlayerLoop.SceneObjects)
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsAssignableFrom(typeof(GameObject))) found.Add(go);
				foreach (Component c in go.m_Components)
					if (!c.m_Destroyed && type.IsInstanceOfType(c)) found.Add(c);
			}
			return found.ToArray();
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
	}

	public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSave = 4, NotEditable = 8, HideAndDontSave = 13 }

	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true;
		internal bool m_Asset;          // a prefab loaded by Resources: not in the scene
		internal bool m_Pending;        // built by a scene load, not yet awoken
		internal bool m_DontDestroy;
		readonly Transform m_Transform;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			PlayerLoop.OnCreate(this);
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			foreach (Type t in components) AddComponent(t);
		}

		public Transform transform { get { return m_Transform; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any string can be set and compared; Unity throws when a tag that is not defined in the
		/// project's tag list is set.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public bool CompareTag(string t) { return tag == t; }

		public bool activeSelf { get { return m_ActiveSelf; } }
		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = m_Transform; t != null; t = t.m_Parent)
					if (!t.m_GameObject.m_ActiveSelf) return false;
				return true;
			}
		}
		[Obsolete("use activeSelf / SetActive")]
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value) return;
			PlayerLoop.ChangeHierarchy(this, () => m_ActiveSelf = value);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			if (type == typeof(Transform)) return m_Transform;
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			PlayerLoop.OnAddComponent(c);
			return c;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component[] GetComponents(Type type)
		{
			List<Component> list = new List<Component>();
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && type.IsInstanceOfType(c)) list.Add(c);
			return list.ToArray();
		}
		public Component GetComponentInChildren(Type type)
		{
			foreach (Transform t in m_Transform.Walk())
			{
				if (!t.gameObject.activeInHierarchy) continue;
				Component c = t.gameObject.GetComponent(type);
				if (c != null) return c;
			}
			return null;
		}
		public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T)); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
		{
			List<Component> list = new List<Component>();
			foreach (Transform t in m_Transform.Walk())
				if (includeInactive || t.gameObject.activeInHierarchy) list.AddRange(t.gameObject.GetComponents(type));
			return list.ToArray();
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive), c => (T)(object)c);
		}

		public void SendMessage(string methodName) { Messages.Send(this, methodName, null, false, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { Messages.Send(this, methodName, value, true, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { Messages.Send(this, methodName, value, true, options); }

		// Unity 4 shortcut properties
		public Animation animation { get { return GetComponent<Animation>(); } }

		public static GameObject Find(string name)
		{
			bool rooted = name.StartsWith("/");
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in PlayerLoop.SceneObjects)
			{
				if (go.name != parts[0] || !go.activeInHierarchy) continue;
				if (rooted && go.transform.parent != null) continue;
				if (parts.Length == 1) return go;
				Transform t = go.transform.Find(string.Join("/", parts, 1, parts.Length - 1));
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;
		internal bool m_Awoken, m_Started;

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.transform; } }
		public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }

		public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }

		public Animation animation { get { return m_GameObject.animation; } }

		// Copies this component's state into a fresh copy made by Instantiate.
		internal virtual void CopyTo(Component copy, Func<object, object> remap) { Cloner.CopyFields(this, copy, remap); }
	}

	public class Behaviour : Component
	{
		internal bool m_Enabled = true;
		internal bool m_EnableCalled;   // OnEnable ran and OnDisable has not

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				PlayerLoop.OnEnabledChanged(this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Coroutines.Start(this, routine); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			IEnumerator routine = Messages.CallForRoutine(this, methodName, value);
			if (routine == null) return null;
			return Coroutines.Start(this, routine);
		}
		public void StopAllCoroutines() { Coroutines.Stop(this, c => true); }

		public void Invoke(string methodName, float time) { Invokes.Add(this, methodName, time, -1f); }
		public void CancelInvoke() { Invokes.Cancel(this, null); }
		public void CancelInvoke(string methodName) { Invokes.Cancel(this, methodName); }
	}
}
