// Stand-in for the Unity engine (UnityEngine): serialized fields. Placeholders for the references that a scene with
// missing art would leave empty, and the copy made by Object.Instantiate; plus the serialization attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Decides which fields count as serialized, fills the empty references of newly built scene or
	/// prefab objects with placeholder children, components or assets, and copies objects for
	/// Object.Instantiate. HideInInspector here has no AttributeUsage, so it can be placed on any
	/// target, and the placeholder filler skips fields that carry it. In Unity it is limited to
	/// fields and only hides them in the Inspector.
	/// </summary>
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	internal static class Serialized
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		// The fields Unity would serialize on this object: public or [SerializeField], not static/readonly/[NonSerialized].
		internal static IEnumerable<FieldInfo> FieldsOf(Type type)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Fields))
					if (!f.IsInitOnly && !f.IsLiteral && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && IsSerializable(f.FieldType))
						yield return f;
		}

		internal static bool IsObject(Type t) { return typeof(Object).IsAssignableFrom(t); }

		internal static bool IsPlainClass(Type t)
		{
			return t.IsClass && !IsObject(t) && t != typeof(string) && !t.IsArray && !typeof(IEnumerable).IsAssignableFrom(t)
				&& t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null;
		}

		// The element type of a List<T> or T[], else null.
		internal static Type ElementOf(Type t)
		{
			if (t.IsArray && t.GetArrayRank() == 1) return t.GetElementType();
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return t.GetGenericArguments()[0];
			return null;
		}

		static bool IsSingle(Type t)
		{
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || IsObject(t) || IsPlainClass(t)
				|| (t.IsValueType && (t.Namespace == "UnityEngine" || t.IsDefined(typeof(SerializableAttribute), false)));
		}

		internal static bool IsSerializable(Type t)
		{
			Type e = ElementOf(t);
			return e != null ? IsSingle(e) && ElementOf(e) == null : IsSingle(t);
		}

		// A new List<T> or T[] holding the given items.
		internal static object MakeList(Type listType, IList<object> items)
		{
			Type e = ElementOf(listType);
			if (listType.IsArray)
			{
				Array a = Array.CreateInstance(e, items.Count);
				for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i);
				return a;
			}
			IList list = (IList)Activator.CreateInstance(listType);
			foreach (object o in items) list.Add(o);
			return list;
		}
	}

	// Fills the null references of the objects built for a scene (or a prefab) with blank placeholders.
	internal static class Placeholders
	{
		const int MaxDepth = 8;
		static Dictionary<GameObject, int> s_Depth;
		static bool s_Asset;

		internal static void Fill(List<GameObject> objects, bool asset)
		{
			Dictionary<GameObject, int> outerDepth = s_Depth;
			bool outerAsset = s_Asset;
			s_Depth = new Dictionary<GameObject, int>();
			s_Asset = asset;
			try
			{
				for (int i = 0; i < objects.Count; i++)   // placeholders are appended to the list as they are made
				{
					GameObject go = objects[i];
					if (go.m_Destroyed) continue;
					int depth;
					s_Depth.TryGetValue(go, out depth);
					foreach (Component c in go.m_Components.ToArray())
						if (!(c is Transform)) FillFields(c, go, depth);
				}
			}
			finally { s_Depth = outerDepth; s_Asset = outerAsset; }
		}

		static void FillFields(object owner, GameObject host, int depth)
		{
			foreach (FieldInfo f in Serialized.FieldsOf(owner.GetType()))
			{
				if (f.IsDefined(typeof(HideInInspector), false)) continue;
				Type ft = f.FieldType;
				object v = f.GetValue(owner);
				Type e = Serialized.ElementOf(ft);
				int count;
				if (e != null)
				{
					bool asked = PlayerLoop.s_ListCounts.TryGetValue(owner.GetType().FullName + "." + f.Name, out count)
						|| PlayerLoop.s_ListCounts.TryGetValue(f.DeclaringType.FullName + "." + f.Name, out count);
					if (v != null && !asked) continue;
					List<object> items = new List<object>();
					for (int i = 0; i < count; i++) items.Add(Blank(e, f.Name + i, host, depth, false));
					f.SetValue(owner, Serialized.MakeList(ft, items));
				}
				else if (Serialized.IsObject(ft))
				{
					if (!(v as Object)) f.SetValue(owner, Blank(ft, f.Name, host, depth, true));
				}
				else if (Serialized.IsPlainClass(ft))
				{
					if (v == null) { v = Activator.CreateInstance(ft); f.SetValue(owner, v); }
					if (depth < MaxDepth) FillFields(v, host, depth + 1);
				}
				else if (ft == typeof(string) && v == null) f.SetValue(owner, "");
			}
		}

		// A blank value of a serialized type: a placeholder object, a new plain class, or a default.
		// A field of a game component type reuses the scene's instance if there is one (list elements do not).
		static object Blank(Type t, string name, GameObject host, int depth, bool reuse)
		{
			if (t == typeof(string)) return "";
			if (Serialized.IsPlainClass(t))
			{
				object o = Activator.CreateInstance(t);
				if (depth < MaxDepth) FillFields(o, host, depth + 1);
				return o;
			}
			if (!Serialized.IsObject(t)) return t.IsValueType ? Activator.CreateInstance(t) : null;
			if (depth >= MaxDepth) return null;
			if (t == typeof(GameObject)) return Child(name, host, true, depth);
			if (t == typeof(Transform)) return Child(name, host, true, depth).transform;
			if (typeof(Component).IsAssignableFrom(t))
			{
				if (t.IsAbstract) return null;
				bool game = t.Assembly != typeof(Object).Assembly;
				if (game && reuse)
				{
					foreach (GameObject go in PlayerLoop.SessionObjects.ToArray())
					{
						if (go.m_Destroyed || go.m_Asset != s_Asset) continue;
						Component existing = go.GetComponent(t);
						if (existing != null) return existing;
					}
				}
				return Child(name, host, !game, depth).AddComponent(t);
			}
			if (t.IsAbstract || t.GetConstructor(Type.EmptyTypes) == null) return null;
			Object asset = (Object)Activator.CreateInstance(t);
			asset.name = name;
			return asset;
		}

		static GameObject Child(string name, GameObject host, bool active, int depth)
		{
			GameObject go = new GameObject(name);
			go.m_ActiveSelf = active;
			go.transform.SetParent(host.transform, false);
			s_Depth[go] = depth + 1;
			return go;
		}
	}

	// Object.Instantiate: copies an object with its children and components, remapping references into the copy.
	internal static class Cloner
	{
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject go = original as GameObject;
			Component comp = original as Component;
			if (go == null && comp == null)
			{
				// An object that is neither a GameObject nor a Component is copied with
				// MemberwiseClone, so its list, array and plain-class fields stay shared with the
				// original. Unity instead copies the serialized data into independent values.
				Object copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
				copy.m_InstanceId = Object.NextId();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			GameObject src = go ?? comp.gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>();
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			PlayerLoop.BeginDefer();
			try
			{
				foreach (Transform t in src.transform.Walk())
				{
					GameObject s = t.gameObject;
					GameObject d = new GameObject(t == src.transform ? s.name + "(Clone)" : s.name);
					d.m_ActiveSelf = s.m_ActiveSelf;
					d.tag = s.tag;
					d.layer = s.layer;
					map[s] = d;
					map[t] = d.transform;
					pairs.Add(new KeyValuePair<Component, Component>(t, d.transform));
					if (t != src.transform) d.transform.SetParent((Transform)map[t.m_Parent], false);
					foreach (Component c in s.m_Components)
					{
						if (c is Transform || c.m_Destroyed) continue;
						Component n = d.AddComponent(c.GetType());
						if (c is Behaviour) ((Behaviour)n).m_Enabled = ((Behaviour)c).m_Enabled;
						map[c] = n;
						pairs.Add(new KeyValuePair<Component, Component>(c, n));
					}
				}
				Func<object, object> remap = o => { object m; return o != null && map.TryGetValue(o, out m) ? m : o; };
				foreach (KeyValuePair<Component, Component> p in pairs) p.Key.CopyTo(p.Value, remap);
				Transform root = (Transform)map[src.transform];
				root.position = position ?? src.transform.position;
				root.rotation = rotation ?? src.transform.rotation;
				root.localScale = src.transform.localScale;
			}
			finally { PlayerLoop.EndDefer(false); }
			return (Object)map[original];
		}

		// Copies the serialized fields (all fields for the stand-ins' own types).
		internal static void CopyFields(object src, object dst, Func<object, object> remap)
		{
			for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
			{
				bool stub = t.Assembly == typeof(Object).Assembly;
				HashSet<FieldInfo> serialized = stub ? null : new HashSet<FieldInfo>(Serialized.FieldsOf(t));
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly) continue;
					if (!stub && !serialized.Contains(f)) continue;
					f.SetValue(dst, CopyValue(f.GetValue(src), remap));
				}
			}
		}

		static object CopyValue(object v, Func<object, object> remap)
		{
			if (v == null) return null;
			if (v is Object) return remap(v);
			Type t = v.GetType();
			if (t.IsValueType || v is string) return v;
			if (Serialized.ElementOf(t) != null)
			{
				List<object> items = new List<object>();
				foreach (object o in (IEnumerable)v) items.Add(CopyValue(o, remap));
				return Serialized.MakeList(t, items);
			}
			if (Serialized.IsPlainClass(t))
			{
				object copy = Activator.CreateInstance(t);
				CopyFields(v, copy, remap);
				return copy;
			}
			return v;
		}
	}
}
