// Stand-in for Unity's Animation, AnimationState, AnimationClip, Animator, AnimationCurve and Gradient: playing state on simulated time; curves and gradients as the missing art leaves them (no keys).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Once = 1 }
	public enum AnimationCullingType { AlwaysAnimate = 0 }

	public class TrackedReference
	{
		public static implicit operator bool(TrackedReference r) { return !ReferenceEquals(r, null); }
	}

	// the clips came with the missing art: a clip nobody describes lasts one second
	public class AnimationClip : Object
	{
		internal float mLength = 1f;
	}

	public class AnimationState : TrackedReference
	{
		internal AnimationClip mClip;
		internal double mStart;
		internal bool mPlaying;
		float mSpeed = 1f;
		public string name { get; internal set; }
		public float length { get { return mClip.mLength; } }
		public WrapMode wrapMode { get; set; }
		public float speed
		{
			get { return mSpeed; }
			set { float t = time; mSpeed = value; time = t; }
		}
		public float time
		{
			get { return mPlaying ? (float)((Time.sTime - mStart) * mSpeed) : 0f; }
			set { mStart = mSpeed == 0f ? Time.sTime : Time.sTime - value / mSpeed; }
		}
		// playing until the clip's length has passed
		internal bool IsPlaying
		{
			get
			{
				if (!mPlaying) return false;
				if (mSpeed >= 0f ? time < length : time > -length) return true;
				mPlaying = false;
				return false;
			}
		}
	}

	public class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> mStates = new List<AnimationState>();
		public AnimationCullingType cullingType { get; set; }
		public AnimationClip clip { get; set; }

		public AnimationState this[string name]
		{
			// An unknown name gives a new one-second state here; Unity's indexer gives null.
			get
			{
				foreach (AnimationState s in mStates) if (s.name == name) return s;
				AnimationClip c = new AnimationClip();
				c.name = name;
				AnimationState st = new AnimationState { mClip = c, name = name };
				mStates.Add(st);
				return st;
			}
		}

		public bool Play(string animation)
		{
			AnimationState st = this[animation];
			foreach (AnimationState s in mStates) s.mPlaying = false;
			st.mPlaying = true;
			st.mStart = Time.sTime;
			return true;
		}
		public void CrossFade(string animation) { Play(animation); }
		/// <summary>
		/// fadeLength is ignored: no blend, unlike Unity.
		/// </summary>
		public void CrossFade(string animation, float fadeLength) { Play(animation); }
		// starts when the playing clips have finished
		public AnimationState CrossFadeQueued(string animation)
		{
			double start = Time.sTime;
			foreach (AnimationState s in mStates)
				if (s.IsPlaying && s.speed != 0f && s.name != animation) start = Math.Max(start, s.mStart + s.length / Math.Abs(s.speed));
			Play(animation);
			AnimationState st = this[animation];
			st.mStart = start;
			return st;
		}
		public bool IsPlaying(string name) { foreach (AnimationState s in mStates) if (s.name == name) return s.IsPlaying; return false; }
		public bool isPlaying { get { foreach (AnimationState s in mStates) if (s.IsPlaying) return true; return false; } }
		public void Stop() { foreach (AnimationState s in mStates) s.mPlaying = false; }
		public void Rewind() { foreach (AnimationState s in mStates) s.mStart = Time.sTime; }
		public IEnumerator GetEnumerator() { return mStates.ToArray().GetEnumerator(); }
	}

	public class Animator : Behaviour
	{
		/// <summary>
		/// Keeps no state, unlike Unity's Animator, which switches to the named state.
		/// </summary>
		public void Play(string stateName) { }
	}

	// a curve set in the inspector: the art is missing, so it has no keys and is 0 everywhere;
	// a curve the code makes with Linear runs straight between its two keys
	[Serializable]
	public class AnimationCurve
	{
		private float[] mKeys = new float[0];
		public AnimationCurve() { }
		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			return new AnimationCurve { mKeys = new[] { timeStart, valueStart, timeEnd, valueEnd } };
		}
		public int length { get { return mKeys.Length / 2; } }
		public float Evaluate(float t)
		{
			if (mKeys.Length == 0) return 0f;
			return Mathf.Lerp(mKeys[1], mKeys[3], (t - mKeys[0]) / (mKeys[2] - mKeys[0]));
		}
	}

	// a gradient set in the inspector: the art is missing and no code gives keys, so it is white everywhere
	[Serializable]
	public class Gradient
	{
		public Color Evaluate(float t) { return Color.white; }
	}
}
