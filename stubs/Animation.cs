// Stand-in for Unity's Animation, AnimationState, AnimationClip, AnimationCurve and Keyframe for
// this project. A clip has a name, a length and, when the host gives it a path (SetCurve), curves
// of its object's localPosition: playing it advances its state's time by deltaTime * speed each
// frame (Engine.frame) and writes the curves' values at that time to the transform; a state stops
// once its time reaches the clip's length. AnimationCurve.Evaluate interpolates its keys (cubic
// Hermite with the key tangents).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>The project only copies a curve's wrap modes; a curve is read clamped to its keys.</summary>
	public enum WrapMode { Default }

	public sealed class AnimationClip : Object
	{
		/// <summary>Seconds; set by the host.</summary>
		public float length;
		internal readonly Dictionary<string, AnimationCurve> curves = new Dictionary<string, AnimationCurve>();

		/// <summary>Animates propertyName ("localPosition.x", ".y" or ".z") of the object that plays the clip (relativePath "").</summary>
		public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
		{
			curves[propertyName] = curve;
		}

		internal void sample(Transform t, float time)
		{
			Vector3 p = t.localPosition;
			AnimationCurve c;
			if (curves.TryGetValue("localPosition.x", out c))
				p.x = c.Evaluate(time);
			if (curves.TryGetValue("localPosition.y", out c))
				p.y = c.Evaluate(time);
			if (curves.TryGetValue("localPosition.z", out c))
				p.z = c.Evaluate(time);
			t.localPosition = p;
		}
	}

	[Serializable]
	public sealed class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float speed = 1;
		[NonSerialized] public float time;
		[NonSerialized] public bool enabled;

		internal float length { get { return clip ? clip.length : 0; } }
	}

	/// <summary>Its clips by name; foreach gives their AnimationStates.</summary>
	public sealed class Animation : Behaviour, IEnumerable
	{
		[SerializeField] List<AnimationState> states = new List<AnimationState>();

		internal AnimationState this[string name] { get { return states.Find(s => s.name == name); } }

		/// <summary>Adds the clip under name, replacing a clip of that name.</summary>
		public void AddClip(AnimationClip clip, string name)
		{
			RemoveClip(name);
			states.Add(new AnimationState { name = name, clip = clip });
		}

		public void RemoveClip(string name) { states.RemoveAll(s => s.name == name); }

		/// <summary>Plays the clip from time 0 and stops the others; false when there is no such clip.</summary>
		public bool Play(string name)
		{
			AnimationState state = this[name];
			if (state == null)
				return false;
			foreach (AnimationState s in states)
				s.enabled = false;
			state.enabled = true;
			state.time = 0;
			return true;
		}

		public void Stop(string name)
		{
			AnimationState state = this[name];
			if (state != null)
			{
				state.enabled = false;
				state.time = 0;
			}
		}

		public bool IsPlaying(string name)
		{
			AnimationState state = this[name];
			return state != null && state.enabled;
		}

		internal void advance(float deltaTime)
		{
			foreach (AnimationState s in states)
				if (s.enabled)
				{
					s.time += deltaTime * s.speed;
					if (s.clip)
						s.clip.sample(transform, s.time);
					if (s.time >= s.length)
						s.enabled = false;
				}
		}

		public IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }
	}

	[Serializable]
	public struct Keyframe
	{
		public float time, value, inTangent, outTangent;
	}

	[Serializable]
	public sealed class AnimationCurve
	{
		[SerializeField] Keyframe[] frames;
		public WrapMode preWrapMode, postWrapMode;

		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

		/// <summary>A copy of the keys, in time order; set it to change them.</summary>
		public Keyframe[] keys
		{
			get { return (Keyframe[])frames.Clone(); }
			set
			{
				frames = (Keyframe[])value.Clone();
				System.Array.Sort(frames, (a, b) => a.time.CompareTo(b.time));
			}
		}

		public int length { get { return frames.Length; } }
		public Keyframe this[int index] { get { return frames[index]; } }

		public float Evaluate(float time)
		{
			if (frames.Length == 0)
				return 0;
			Keyframe first = frames[0], last = frames[frames.Length - 1];
			if (time <= first.time)
				return first.value;
			if (time >= last.time)
				return last.value;
			int i = 1;
			while (frames[i].time < time)
				i++;
			Keyframe k0 = frames[i - 1], k1 = frames[i];
			float dt = k1.time - k0.time;
			if (dt <= 0)
				return k1.value;
			if (float.IsInfinity(k0.outTangent) || float.IsInfinity(k1.inTangent))
				return k0.value;
			float s = (time - k0.time) / dt, s2 = s * s, s3 = s2 * s;
			return (2 * s3 - 3 * s2 + 1) * k0.value + (s3 - 2 * s2 + s) * dt * k0.outTangent
				+ (-2 * s3 + 3 * s2) * k1.value + (s3 - s2) * dt * k1.inTangent;
		}
	}
}
