// Stand-in for the Unity engine (UnityEngine): built-in components and assets with no rendering, sound or physics
// behind them: Camera, Animation (clip time advanced by the player loop), AudioSource/AudioClip (no sound),
// colliders and TextAsset.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float nearClipPlane { get; set; } = 0.3f;
		/// <summary>
		/// Read-only here and always the full screen's width over its height; Unity's Camera.aspect
		/// can also be set, and otherwise follows the camera's pixel rectangle.
		/// </summary>
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 p)
		{
			float nx = p.x / Screen.width * 2f - 1f, ny = p.y / Screen.height * 2f - 1f;
			if (orthographic)
			{
				Vector3 o = transform.position + transform.right * (nx * orthographicSize * aspect) + transform.up * (ny * orthographicSize);
				return new Ray(o + transform.forward * nearClipPlane, transform.forward);
			}
			// For a perspective camera the ray starts at the camera position here, while Unity's
			// ray starts on the near clip plane.
			float h = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			Vector3 d = transform.forward + transform.right * (nx * h * aspect) + transform.up * (ny * h);
			return new Ray(transform.position, d);
		}
	}

	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }

	public class AnimationClip : Object
	{
		public float length { get; set; }
		public WrapMode wrapMode { get; set; }
	}

	public class AnimationState
	{
		internal Animation m_Animation;
		public AnimationClip clip { get; internal set; }
		public string name { get; set; }
		public bool enabled { get; set; }
		public float speed { get; set; } = 1f;
		public float time { get; set; }
		public float weight { get; set; } = 1f;
		public int layer { get; set; }
		public WrapMode wrapMode { get; set; }
		public float length { get { return clip != null ? clip.length : 0f; } }
	}

	// Plays clips by advancing their time each frame by deltaTime x speed; a clip that is not looping stops at its end.
	public class Animation : Behaviour
	{
		internal static readonly List<Animation> s_All = new List<Animation>();
		readonly List<AnimationState> m_States = new List<AnimationState>();
		readonly List<string> m_Queued = new List<string>();   // CrossFadeQueued: played when the others have stopped
		AnimationClip m_Clip;

		public Animation() { s_All.Add(this); }

		public WrapMode wrapMode { get; set; }

		public AnimationState this[string name]
		{
			get
			{
				foreach (AnimationState s in m_States)
					if (s.name == name) return s;
				return null;
			}
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			RemoveClip(newName);
			m_States.Add(new AnimationState { m_Animation = this, clip = clip, name = newName });
			if (m_Clip == null) m_Clip = clip;
		}
		public void RemoveClip(string clipName) { m_States.RemoveAll(s => s.name == clipName); }

		public bool Play()
		{
			AnimationState st = m_States.Find(s => s.clip == m_Clip) ?? (m_States.Count > 0 ? m_States[0] : null);
			return st != null && Play(st.name);
		}
		public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
		public bool Play(string animation, PlayMode mode)
		{
			AnimationState st = this[animation];
			if (st == null)
			{
				Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			m_Queued.Clear();
			foreach (AnimationState s in m_States)
				if (s != st && (mode == PlayMode.StopAll || s.layer == st.layer)) { s.enabled = false; s.time = 0f; }
			if (!st.enabled) st.time = st.speed < 0f ? st.length : 0f;
			st.enabled = true;
			return true;
		}
		/// <summary>
		/// Starts the clip at once, with no fade and no blending of weights; Unity's CrossFade
		/// fades the other clips out over 0.3 seconds by default.
		/// </summary>
		public void CrossFade(string animation) { Play(animation); }
		public AnimationState CrossFadeQueued(string animation) { return CrossFadeQueued(animation, 0.3f, QueueMode.CompleteOthers, PlayMode.StopSameLayer); }
		/// <summary>
		/// fadeLength is ignored, and the state itself is returned; Unity returns a separate queued
		/// copy of the state and fades into it.
		/// </summary>
		public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue, PlayMode mode)
		{
			AnimationState st = this[animation];
			if (st == null) return null;
			if (queue == QueueMode.PlayNow || !isPlaying) Play(animation, mode);
			else m_Queued.Add(animation);
			return st;
		}

		public void Stop()
		{
			m_Queued.Clear();
			foreach (AnimationState s in m_States) { s.enabled = false; s.time = 0f; }
		}
		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }
		public bool isPlaying { get { return m_States.Exists(s => s.enabled); } }

		internal static void Tick()
		{
			s_All.RemoveAll(a => a.m_Destroyed);
			foreach (Animation a in s_All.ToArray())
			{
				if (a.m_GameObject == null || a.m_GameObject.m_Asset || a.m_GameObject.m_Pending || !a.enabled || !a.m_GameObject.activeInHierarchy) continue;
				foreach (AnimationState s in a.m_States)
				{
					if (!s.enabled) continue;
					s.time += Time.deltaTime * s.speed;
					WrapMode w = s.wrapMode != WrapMode.Default ? s.wrapMode : a.wrapMode != WrapMode.Default ? a.wrapMode : s.clip != null ? s.clip.wrapMode : WrapMode.Default;
					if (w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever) continue;
					if ((s.speed >= 0f && s.time >= s.length) || (s.speed < 0f && s.time <= 0f))
					{
						s.enabled = false;
						s.time = 0f;
					}
				}
				if (a.m_Queued.Count > 0 && !a.isPlaying)
				{
					string next = a.m_Queued[0];
					List<string> rest = a.m_Queued.GetRange(1, a.m_Queued.Count - 1);
					a.Play(next);
					a.m_Queued.AddRange(rest);
				}
			}
		}

		internal override void CopyTo(Component copy, Func<object, object> remap)
		{
			base.CopyTo(copy, remap);
			Animation a = (Animation)copy;
			foreach (AnimationState s in m_States)
				a.m_States.Add(new AnimationState { m_Animation = a, clip = s.clip, name = s.name, speed = s.speed, wrapMode = s.wrapMode, layer = s.layer, weight = s.weight });
		}
	}

	public class AudioClip : Object
	{
		public float length { get; set; }
	}

	// Plays no sound: isPlaying stays true for the clip's length (unscaled time) or while looping.
	public class AudioSource : Behaviour
	{
		bool m_Playing;
		double m_StartedAt;

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool playOnAwake { get; set; } = true;
		public bool isPlaying
		{
			get
			{
				if (!m_Playing || clip == null) return false;
				return loop || Time.s_Realtime - m_StartedAt < clip.length / Mathf.Max(Mathf.Abs(pitch), 1e-3f);
			}
		}
		public void Play()
		{
			if (clip == null) return;
			m_Playing = true;
			m_StartedAt = Time.s_Realtime;
		}
		public void Stop() { m_Playing = false; }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class BoxCollider : Collider
	{
	}

	// A text or binary file under Resources (read by Resources.Load).
	public class TextAsset : Object
	{
		readonly byte[] m_Bytes;
		internal TextAsset(byte[] bytes) { m_Bytes = bytes; }
		public string text { get { return Encoding.UTF8.GetString(m_Bytes); } }
	}
}
