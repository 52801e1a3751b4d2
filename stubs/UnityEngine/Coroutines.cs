// Stand-in for the Unity engine (UnityEngine): coroutines and their yield instructions, Invoke and SendMessage,
// run by PlayerLoop on scaled time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal bool m_Done;
		// what it waits for
		internal int m_ResumeFrame;
		internal double m_ResumeTime = -1;
		internal bool m_EndOfFrame;
		internal Coroutine m_WaitCoroutine;
		internal AsyncOperation m_WaitOperation;
		internal Coroutine() { }
	}

	internal static class Coroutines
	{
		static readonly List<Coroutine> s_All = new List<Coroutine>();

		internal static void Clear() { s_All.Clear(); }

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null) return null;
			if (!owner || !owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + (owner ? owner.name : "null") + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { m_Owner = owner };
			co.m_Stack.Push(routine);
			s_All.Add(co);
			Step(co);
			return co;
		}

		internal static void Stop(MonoBehaviour owner, Predicate<Coroutine> match)
		{
			foreach (Coroutine co in s_All)
				if (co.m_Owner == (object)owner && match(co)) co.m_Done = true;
		}

		// Runs the coroutine up to its next yield and records what it waits for.
		static void Step(Coroutine co)
		{
			while (true)
			{
				IEnumerator top = co.m_Stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { PlayerLoop.Report(e); co.m_Done = true; return; }
				if (co.m_Done) return;
				if (!more)
				{
					co.m_Stack.Pop();
					if (co.m_Stack.Count == 0) { co.m_Done = true; return; }
					continue;
				}
				object yielded = top.Current;
				co.m_ResumeFrame = Time.frameCount + 1;
				co.m_ResumeTime = -1;
				co.m_EndOfFrame = false;
				co.m_WaitCoroutine = null;
				co.m_WaitOperation = null;
				if (yielded is IEnumerator) { co.m_Stack.Push((IEnumerator)yielded); continue; }
				if (yielded is WaitForSeconds) co.m_ResumeTime = Time.s_Time + ((WaitForSeconds)yielded).m_Seconds;
				else if (yielded is WaitForEndOfFrame) co.m_EndOfFrame = true;
				else if (yielded is Coroutine && !((Coroutine)yielded).m_Done) co.m_WaitCoroutine = (Coroutine)yielded;
				else if (yielded is AsyncOperation && !((AsyncOperation)yielded).isDone) co.m_WaitOperation = (AsyncOperation)yielded;
				return;
			}
		}

		static bool Ready(Coroutine co, bool endOfFrame)
		{
			if (co.m_EndOfFrame || endOfFrame) return co.m_EndOfFrame && endOfFrame;
			if (co.m_WaitCoroutine != null) return co.m_WaitCoroutine.m_Done;
			if (co.m_WaitOperation != null) return co.m_WaitOperation.isDone;
			return Time.frameCount >= co.m_ResumeFrame && (co.m_ResumeTime < 0 || Time.s_Time >= co.m_ResumeTime - 1e-6);
		}

		// Resumes the coroutines whose wait is over: after Update, or at the end of the frame. Each resumes at most
		// once per pass; one that waits for a coroutine that ends in this pass resumes in it too.
		internal static void Tick(bool endOfFrame)
		{
			List<Coroutine> waiting = new List<Coroutine>(s_All);
			bool progress = true;
			while (progress)
			{
				progress = false;
				foreach (Coroutine co in waiting.ToArray())
				{
					if (co.m_Done) { waiting.Remove(co); continue; }
					if (!co.m_Owner) { co.m_Done = true; continue; }
					if (!Ready(co, endOfFrame)) continue;
					waiting.Remove(co);
					Step(co);
					progress = true;
				}
			}
			s_All.RemoveAll(co => co.m_Done);
		}
	}

	internal static class Invokes
	{
		sealed class Call
		{
			public MonoBehaviour Owner;
			public string Name;
			public double Time;
			public float Repeat;
		}
		static readonly List<Call> s_All = new List<Call>();

		internal static void Clear() { s_All.Clear(); }

		internal static void Add(MonoBehaviour owner, string name, float time, float repeat)
		{
			s_All.Add(new Call { Owner = owner, Name = name, Time = UnityEngine.Time.s_Time + time, Repeat = repeat });
		}

		internal static void Cancel(MonoBehaviour owner, string name)
		{
			s_All.RemoveAll(c => c.Owner == (object)owner && (name == null || c.Name == name));
		}

		internal static void Tick()
		{
			foreach (Call c in s_All.ToArray())
			{
				if (!s_All.Contains(c)) continue;
				if (!c.Owner) { s_All.Remove(c); continue; }
				if (UnityEngine.Time.s_Time < c.Time - 1e-6) continue;
				if (c.Repeat > 0f) c.Time += c.Repeat;
				else s_All.Remove(c);
				MethodInfo m = Messages.Find(c.Owner.GetType(), c.Name);
				if (m == null) Debug.LogError("Trying to Invoke method: " + c.Owner.GetType().Name + "." + c.Name + " couldn't be called.");
				else Messages.Invoke(c.Owner, m, null);
			}
		}
	}

	internal static class Messages
	{
		static readonly Dictionary<string, MethodInfo> s_Cache = new Dictionary<string, MethodInfo>();

		// A method by name with 0 or 1 parameter, public or private, declared on the type or a base type.
		internal static MethodInfo Find(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo found;
			if (s_Cache.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && !m.ContainsGenericParameters) { found = m; break; }
			s_Cache[key] = found;
			return found;
		}

		internal static object Invoke(object target, MethodInfo m, object value)
		{
			ParameterInfo[] ps = m.GetParameters();
			object[] args = null;
			if (ps.Length == 1)
			{
				Type pt = ps[0].ParameterType;
				args = new object[] { value ?? (pt.IsValueType ? Activator.CreateInstance(pt) : null) };
			}
			return PlayerLoop.Call(target, m, args);
		}

		/// <summary>
		/// The hasValue argument is not used, and components of an inactive GameObject are called
		/// too; Unity's SendMessage sends nothing to inactive objects.
		/// </summary>
		internal static bool Send(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
		{
			bool any = false;
			foreach (Component c in go.m_Components.ToArray())
			{
				if (c.m_Destroyed) continue;
				MethodInfo m = Find(c.GetType(), name);
				if (m == null) continue;
				any = true;
				Invoke(c, m, value);
			}
			if (!any && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
			return any;
		}

		internal static IEnumerator CallForRoutine(MonoBehaviour mb, string name, object value)
		{
			MethodInfo m = Find(mb.GetType(), name);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.LogError("Coroutine '" + name + "' couldn't be started!");
				return null;
			}
			return Invoke(mb, m, value) as IEnumerator;
		}
	}
}
