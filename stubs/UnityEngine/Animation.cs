// Stand-in for UnityEngine's animation types (Animation, AnimationState, AnimationClip, AnimationCurve, Animator): timing state only, nothing moves.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode
	{
		Once = 1,
		Loop = 2,
		PingPong = 4,
		Default = 0,
		ClampForever = 8,
		Clamp = 1
	}

	public enum PlayMode
	{
		StopSameLayer = 0,
		StopAll = 4
	}

	public enum QueueMode
	{
		CompleteOthers = 0,
		PlayNow = 2
	}

	public enum AnimationBlendMode
	{
		Blend = 0,
		Additive = 1
	}

	public enum AnimationCullingType
	{
		AlwaysAnimate = 0,
		BasedOnRenderers = 1
	}

	public struct Keyframe
	{
		public float time { get; set; }

		public float value { get; set; }

		public float inTangent { get; set; }

		public float outTangent { get; set; }

		public Keyframe(float time, float value)
		{
			this = new Keyframe();
			this.time = time;
			this.value = value;
		}

		public Keyframe(float time, float value, float inTangent, float outTangent)
		{
			this = new Keyframe();
			this.time = time;
			this.value = value;
			this.inTangent = inTangent;
			this.outTangent = outTangent;
		}
	}

	[Serializable]
	public class AnimationCurve
	{
		List<Keyframe> m_Keys = new List<Keyframe>();

		public AnimationCurve()
		{
		}

		public AnimationCurve(params Keyframe[] keys)
		{
			this.keys = keys;
		}

		public WrapMode preWrapMode { get; set; }

		public WrapMode postWrapMode { get; set; }

		public Keyframe[] keys
		{
			get { return m_Keys.ToArray(); }
			set
			{
				m_Keys = new List<Keyframe>(value != null ? value : new Keyframe[0]);
				m_Keys.Sort(delegate(Keyframe a, Keyframe b) { return a.time.CompareTo(b.time); });
			}
		}

		public int length
		{
			get { return m_Keys.Count; }
		}

		public Keyframe this[int index]
		{
			get { return m_Keys[index]; }
		}

		public int AddKey(float time, float value)
		{
			return AddKey(new Keyframe(time, value));
		}

		public int AddKey(Keyframe key)
		{
			// Unity returns -1 for a time already keyed; here a duplicate key goes in before it.
			int i = 0;
			while (i < m_Keys.Count && m_Keys[i].time < key.time)
			{
				i++;
			}
			m_Keys.Insert(i, key);
			return i;
		}

		public void RemoveKey(int index)
		{
			m_Keys.RemoveAt(index);
		}

		public int MoveKey(int index, Keyframe key)
		{
			m_Keys.RemoveAt(index);
			return AddKey(key);
		}

		// Linear interpolation between the keys, clamped at both ends.
		public float Evaluate(float time)
		{
			if (m_Keys.Count == 0)
			{
				return 0f;
			}
			if (time <= m_Keys[0].time)
			{
				return m_Keys[0].value;
			}
			for (int i = 1; i < m_Keys.Count; i++)
			{
				if (time <= m_Keys[i].time)
				{
					Keyframe a = m_Keys[i - 1];
					Keyframe b = m_Keys[i];
					float span = b.time - a.time;
					float t = span > 0f ? (time - a.time) / span : 1f;
					return a.value + (b.value - a.value) * t;
				}
			}
			return m_Keys[m_Keys.Count - 1].value;
		}

		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			return new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd));
		}

		/// <summary>
		/// Unity flattens the end tangents; here it evaluates exactly like Linear.
		/// </summary>
		public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			return new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd));
		}
	}

	public sealed class AnimationEvent
	{
		public string functionName { get; set; }

		public float time { get; set; }

		public string stringParameter { get; set; }

		public float floatParameter { get; set; }

		public int intParameter { get; set; }

		public Object objectReferenceParameter { get; set; }
	}

	public sealed class AnimationClip : Object
	{
		List<AnimationEvent> m_Events = new List<AnimationEvent>();
		float m_FrameRate = 30f;

		public AnimationClip()
		{
		}

		public float length { get; set; }

		public float frameRate
		{
			get { return m_FrameRate; }
			set { m_FrameRate = value; }
		}

		public WrapMode wrapMode { get; set; }

		public bool legacy { get; set; }

		public Bounds localBounds { get; set; }

		public AnimationEvent[] events
		{
			get { return m_Events.ToArray(); }
			set { m_Events = new List<AnimationEvent>(value != null ? value : new AnimationEvent[0]); }
		}

		public void AddEvent(AnimationEvent evt)
		{
			m_Events.Add(evt);
		}

		public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
		{
			if (curve != null && curve.length > 0)
			{
				length = Mathf.Max(length, curve[curve.length - 1].time);
			}
		}

		public void ClearCurves()
		{
		}

		public void SampleAnimation(GameObject go, float time)
		{
		}
	}

	public sealed class AnimationState
	{
		public static implicit operator bool(AnimationState state)
		{
			return state != null;
		}

		internal AnimationClip m_Clip;
		internal string m_Name;
		internal float m_StartTime;
		internal bool m_Playing;
		float m_Speed = 1f;
		float m_Weight = 1f;

		AnimationState()
		{
		}

		internal AnimationState(AnimationClip clip, string name)
		{
			m_Clip = clip;
			m_Name = name;
		}

		public AnimationClip clip
		{
			get { return m_Clip; }
		}

		public string name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		public bool enabled
		{
			get { return m_Playing; }
			set { m_Playing = value; }
		}

		public float length
		{
			get { return m_Clip != null ? m_Clip.length : 0f; }
		}

		public float speed
		{
			get { return m_Speed; }
			set { m_Speed = value; }
		}

		public float weight
		{
			get { return m_Weight; }
			set { m_Weight = value; }
		}

		public int layer { get; set; }

		public AnimationBlendMode blendMode { get; set; }

		public WrapMode wrapMode { get; set; }

		internal bool Loops
		{
			get
			{
				WrapMode w = wrapMode != WrapMode.Default ? wrapMode : (m_Clip != null ? m_Clip.wrapMode : WrapMode.Default);
				return w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever;
			}
		}

		public float time
		{
			// 2 s in at speed 1, setting speed 2 reads 4; Unity only speeds later frames.
			get { return m_Playing ? (Time.time - m_StartTime) * m_Speed : 0f; }
			set { m_StartTime = Time.time - (m_Speed != 0f ? value / m_Speed : 0f); }
		}

		public float normalizedTime
		{
			get { return length > 0f ? time / length : 0f; }
			set { time = value * length; }
		}

		internal bool IsRunning
		{
			get
			{
				if (!m_Playing)
				{
					return false;
				}
				if (Loops)
				{
					return true;
				}
				if (length <= 0f || m_Speed == 0f)
				{
					return false;
				}
				return Mathf.Abs(time) < length;
			}
		}
	}

	public sealed class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> m_States = new List<AnimationState>();
		bool m_PlayAutomatically = true;

		AnimationClip m_Clip;

		// On placeholder content (a prefab's animation) missing clips are blank clips of length 0.
		bool Placeholder
		{
			get { return m_GameObject != null && m_GameObject.m_Placeholder; }
		}

		public AnimationClip clip
		{
			get
			{
				if (m_Clip == null && Placeholder)
				{
					m_Clip = new AnimationClip();
					m_Clip.name = name;
				}
				return m_Clip;
			}
			set { m_Clip = value; }
		}

		public bool playAutomatically
		{
			get { return m_PlayAutomatically; }
			set { m_PlayAutomatically = value; }
		}

		public WrapMode wrapMode { get; set; }

		public bool animatePhysics { get; set; }

		public AnimationCullingType cullingType { get; set; }

		public AnimationState this[string name]
		{
			get { return Find(name); }
		}

		AnimationState Find(string name)
		{
			foreach (AnimationState s in m_States)
			{
				if (s.m_Name == name)
				{
					return s;
				}
			}
			// Unity gives null for an unknown name here.
			if (Placeholder && name != null)
			{
				AnimationClip blank = new AnimationClip();
				blank.name = name;
				AnimationState s = new AnimationState(blank, name);
				m_States.Add(s);
				return s;
			}
			return null;
		}

		AnimationState DefaultState()
		{
			if (clip == null)
			{
				return m_States.Count > 0 ? m_States[0] : null;
			}
			AnimationState s = Find(clip.name);
			if (s == null)
			{
				AddClip(clip, clip.name);
				s = Find(clip.name);
			}
			return s;
		}

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState s in m_States)
				{
					if (s.IsRunning)
					{
						return true;
					}
				}
				return false;
			}
		}

		public bool IsPlaying(string name)
		{
			AnimationState s = Find(name);
			return s != null && s.IsRunning;
		}

		public bool Play()
		{
			AnimationState s = DefaultState();
			return s != null && Start(s);
		}

		public bool Play(PlayMode mode)
		{
			return Play();
		}

		public bool Play(string animation)
		{
			AnimationState s = Find(animation);
			return s != null && Start(s);
		}

		public bool Play(string animation, PlayMode mode)
		{
			return Play(animation);
		}

		bool Start(AnimationState s)
		{
			// Every state stops, whatever its layer or PlayMode; Unity's StopSameLayer spares
			// other layers.
			foreach (AnimationState other in m_States)
			{
				other.m_Playing = false;
			}
			s.m_Playing = true;
			s.m_StartTime = Time.time;
			return true;
		}

		public void CrossFade(string animation)
		{
			Play(animation);
		}

		public void CrossFade(string animation, float fadeLength)
		{
			Play(animation);
		}

		public void CrossFade(string animation, float fadeLength, PlayMode mode)
		{
			Play(animation);
		}

		public void Blend(string animation)
		{
			// Unity blends without stopping others; here all others stop.
			Play(animation);
		}

		public AnimationState PlayQueued(string animation)
		{
			return PlayQueued(animation, QueueMode.CompleteOthers, PlayMode.StopSameLayer);
		}

		public AnimationState PlayQueued(string animation, QueueMode queue)
		{
			return PlayQueued(animation, queue, PlayMode.StopSameLayer);
		}

		public AnimationState PlayQueued(string animation, QueueMode queue, PlayMode mode)
		{
			AnimationState s = Find(animation);
			if (s == null)
			{
				return null;
			}
			float wait = 0f;
			if (queue == QueueMode.CompleteOthers)
			{
				foreach (AnimationState other in m_States)
				{
					if (other != s && other.IsRunning && !other.Loops)
					{
						wait = Mathf.Max(wait, other.length - Mathf.Abs(other.time));
					}
				}
			}
			AnimationState copy = new AnimationState(s.m_Clip, s.m_Name + " - Queued Clone");
			copy.wrapMode = s.wrapMode;
			copy.speed = s.speed;
			copy.m_Playing = true;
			copy.m_StartTime = Time.time + wait;
			// Clones stay in the list, counted by GetClipCount; Unity removes them once played.
			m_States.Add(copy);
			return copy;
		}

		public void Stop()
		{
			foreach (AnimationState s in m_States)
			{
				s.m_Playing = false;
			}
		}

		public void Stop(string name)
		{
			AnimationState s = Find(name);
			if (s != null)
			{
				s.m_Playing = false;
			}
		}

		public void Rewind()
		{
			foreach (AnimationState s in m_States)
			{
				s.m_StartTime = Time.time;
			}
		}

		public void Rewind(string name)
		{
			AnimationState s = Find(name);
			if (s != null)
			{
				s.m_StartTime = Time.time;
			}
		}

		public void Sample()
		{
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			if (clip == null)
			{
				return;
			}
			RemoveClip(newName);
			AnimationState s = new AnimationState(clip, newName);
			s.wrapMode = wrapMode;
			m_States.Add(s);
		}

		public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame)
		{
			// The frame range is ignored; Unity cuts a sub-clip from it.
			AddClip(clip, newName);
		}

		public void RemoveClip(string clipName)
		{
			m_States.RemoveAll(delegate(AnimationState s) { return s.m_Name == clipName; });
		}

		public void RemoveClip(AnimationClip clip)
		{
			m_States.RemoveAll(delegate(AnimationState s) { return s.m_Clip == clip; });
		}

		public AnimationClip GetClip(string name)
		{
			AnimationState s = Find(name);
			return s != null ? s.m_Clip : null;
		}

		public int GetClipCount()
		{
			return m_States.Count;
		}

		public IEnumerator GetEnumerator()
		{
			return m_States.ToArray().GetEnumerator();
		}
	}

	public class RuntimeAnimatorController : Object
	{
		public AnimationClip[] animationClips
		{
			get { return new AnimationClip[0]; }
		}
	}

	public struct AnimatorStateInfo
	{
		internal int m_NameHash;
		internal float m_NormalizedTime;

		public bool IsName(string name)
		{
			return Animator.StringToHash(name) == m_NameHash;
		}

		public int nameHash
		{
			get { return m_NameHash; }
		}

		public int shortNameHash
		{
			get { return m_NameHash; }
		}

		public int fullPathHash
		{
			// Same as the short hash; Unity hashes the layer-qualified path.
			get { return m_NameHash; }
		}

		public float normalizedTime
		{
			get { return m_NormalizedTime; }
		}

		public float length
		{
			get { return 1f; }
		}

		public bool loop
		{
			get { return false; }
		}
	}

	public enum AnimatorCullingMode
	{
		AlwaysAnimate = 0,
		BasedOnRenderers = 1
	}

	public class Animator : Behaviour
	{
		Dictionary<int, object> m_Params = new Dictionary<int, object>();
		int m_StateHash;
		float m_StateStart;
		float m_Speed = 1f;

		public RuntimeAnimatorController runtimeAnimatorController { get; set; }

		public bool applyRootMotion { get; set; }

		public AnimatorCullingMode cullingMode { get; set; }

		public float speed
		{
			get { return m_Speed; }
			set { m_Speed = value; }
		}

		public static int StringToHash(string name)
		{
			if (name == null)
			{
				return 0;
			}
			unchecked
			{
				int h = (int)2166136261;
				foreach (char c in name)
				{
					h = (h ^ c) * 16777619;
				}
				return h;
			}
		}

		public void Play(string stateName)
		{
			Play(StringToHash(stateName), -1, 0f);
		}

		public void Play(string stateName, int layer)
		{
			Play(StringToHash(stateName), layer, 0f);
		}

		public void Play(string stateName, int layer, float normalizedTime)
		{
			Play(StringToHash(stateName), layer, normalizedTime);
		}

		public void Play(int stateNameHash, int layer, float normalizedTime)
		{
			// layer and normalizedTime are ignored; the state always starts from 0.
			m_StateHash = stateNameHash;
			m_StateStart = Time.time;
		}

		public void CrossFade(string stateName, float transitionDuration)
		{
			Play(stateName);
		}

		public void CrossFade(string stateName, float transitionDuration, int layer)
		{
			Play(stateName);
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			AnimatorStateInfo info = new AnimatorStateInfo();
			info.m_NameHash = m_StateHash;
			// Seconds since Play times speed, not divided by a length: 2.5 s at speed 1 reads 2.5.
			info.m_NormalizedTime = (Time.time - m_StateStart) * m_Speed;
			return info;
		}

		public void SetTrigger(string name) { m_Params[StringToHash(name)] = true; }
		public void SetTrigger(int id) { m_Params[id] = true; }
		public void ResetTrigger(string name) { m_Params[StringToHash(name)] = false; }
		public void SetBool(string name, bool value) { m_Params[StringToHash(name)] = value; }
		public void SetBool(int id, bool value) { m_Params[id] = value; }
		public bool GetBool(string name) { return Get<bool>(StringToHash(name)); }
		public void SetFloat(string name, float value) { m_Params[StringToHash(name)] = value; }
		public void SetFloat(int id, float value) { m_Params[id] = value; }
		public float GetFloat(string name) { return Get<float>(StringToHash(name)); }
		public void SetInteger(string name, int value) { m_Params[StringToHash(name)] = value; }
		public void SetInteger(int id, int value) { m_Params[id] = value; }
		public int GetInteger(string name) { return Get<int>(StringToHash(name)); }

		T Get<T>(int id)
		{
			object v;
			return m_Params.TryGetValue(id, out v) && v is T ? (T)v : default(T);
		}

		public void Rebind()
		{
		}

		public void Update(float deltaTime)
		{
		}
	}
}
