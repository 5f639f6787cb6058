// Stand-in for the UnityEngine engine (legacy animation): clips by name, states whose
// normalizedTime moves by speed x deltaTime / length each frame, with Play, CrossFade, Stop,
// IsPlaying, layer, weight, speed and wrapMode. No pose is sampled.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Unity's WrapMode also has PingPong and ClampForever, which this stub lacks; here every mode
	/// but Loop ends the state at the clip's end.
	/// </summary>
	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public class AnimationClip : Object
	{
		public float length = 1f;
		public WrapMode wrapMode;
		/// <summary>
		/// Unity's AnimationClip has no such constructor and its length is read-only, taken from
		/// its curves; here the length is whatever number is passed in.
		/// </summary>
		public AnimationClip (string name, float length) { this.name = name; this.length = length; }
	}

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public bool enabled;
		public float time;
		public float speed = 1;
		public float weight;
		public int layer;
		public WrapMode wrapMode;
		internal float fadeRate;
		public float length { get { return clip.length; } }
		public float normalizedTime { get { return time / length; } set { time = value * length; } }

		internal AnimationState Copy () { return (AnimationState)MemberwiseClone(); }
	}

	public class Animation : Behaviour, IEnumerable
	{
		internal List<AnimationState> states = new List<AnimationState>();
		public void AddClip (AnimationClip clip, string name)
		{
			states.RemoveAll(s => s.name == name);
			states.Add(new AnimationState { name = name, clip = clip });
		}
		public AnimationState this [string name] { get { return states.Find(s => s.name == name); } }
		public IEnumerator GetEnumerator () { return states.ToArray().GetEnumerator(); }
		public bool IsPlaying (string name) { AnimationState s = this[name]; return s != null && s.enabled; }

		public bool Play (string name) { return Play(name, PlayMode.StopSameLayer); }
		public bool Play (string name, PlayMode mode)
		{
			AnimationState s = this[name];
			if (s == null) return false;
			StopOthers(s, mode);
			s.enabled = true; s.weight = 1; s.fadeRate = 0;
			return true;
		}

		public void CrossFade (string name, float fadeLength, PlayMode mode)
		{
			AnimationState s = this[name];
			if (s == null) return;
			foreach (AnimationState o in states)
				if (o != s && o.enabled && (mode == PlayMode.StopAll || o.layer == s.layer))
					o.fadeRate = fadeLength > 0 ? -1f / fadeLength : -1000f;
			if (!s.enabled) { s.enabled = true; s.weight = 0; }
			s.fadeRate = fadeLength > 0 ? 1f / fadeLength : 1000f;
			if (s.weight >= 1) { s.weight = 1; s.fadeRate = 0; }
		}

		public void Stop () { foreach (AnimationState s in states) Stop(s); }
		public void Stop (string name) { AnimationState s = this[name]; if (s != null) Stop(s); }
		static void Stop (AnimationState s) { s.enabled = false; s.time = 0; s.weight = 0; s.fadeRate = 0; }

		void StopOthers (AnimationState s, PlayMode mode)
		{
			foreach (AnimationState o in states)
				if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer)) Stop(o);
		}

		internal void Tick (float dt)
		{
			foreach (AnimationState s in states)
			{
				if (!s.enabled) continue;
				if (s.fadeRate != 0)
				{
					s.weight = Mathf.Clamp01(s.weight + s.fadeRate * dt);
					if (s.weight >= 1) s.fadeRate = 0;
					if (s.weight <= 0) { Stop(s); continue; }
				}
				s.time += s.speed * dt;
				// The state's own wrap mode, else its clip's; any but Loop stops at either end.
				WrapMode w = s.wrapMode != WrapMode.Default ? s.wrapMode : s.clip.wrapMode;
				if (w != WrapMode.Loop && (s.time > s.length || s.time < 0)) Stop(s);
			}
		}

		internal static void StepAll (List<Behaviour> live)
		{
			foreach (Behaviour b in live)
				if (b is Animation && b.enabled) ((Animation)b).Tick(Time.deltaTime);
		}

		internal override void CopyTo (Component copy, Func<object, object> map)
		{
			var a = (Animation)copy;
			a.enabled = enabled;
			a.states = states.ConvertAll(s => s.Copy());
		}
	}
}
