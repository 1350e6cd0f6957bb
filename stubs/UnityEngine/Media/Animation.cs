// Stand-in for Unity's Animation, AnimationState, AnimationClip, Animator, AnimationCurve and Gradient: playing state on simulated time, curve and gradient evaluation.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum AnimationCullingType { AlwaysAnimate = 0, BasedOnRenderers = 1 }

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
		internal Animation mOwner;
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
		// playing until the clip's length has passed, unless it loops
		internal bool IsPlaying
		{
			get
			{
				if (!mPlaying) return false;
				WrapMode m = wrapMode != WrapMode.Default ? wrapMode : mOwner.mClipWrap;
				if (m == WrapMode.Loop || m == WrapMode.PingPong || m == WrapMode.ClampForever) return true;
				if (mSpeed >= 0f ? time < length : time > -length) return true;
				mPlaying = false;
				return false;
			}
		}
	}

	public class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> mStates = new List<AnimationState>();
		internal WrapMode mClipWrap = WrapMode.Default;
		public AnimationCullingType cullingType { get; set; }
		public AnimationClip clip { get; set; }

		public AnimationState this[string name]
		{
			get
			{
				foreach (AnimationState s in mStates) if (s.name == name) return s;
				AnimationClip c = new AnimationClip();
				c.name = name;
				AnimationState st = new AnimationState { mOwner = this, mClip = c, name = name };
				mStates.Add(st);
				return st;
			}
		}

		public bool Play() { return Play(clip != null ? clip.name : mStates.Count > 0 ? mStates[0].name : "default"); }
		public bool Play(string animation)
		{
			AnimationState st = this[animation];
			foreach (AnimationState s in mStates) s.mPlaying = false;
			st.mPlaying = true;
			st.mStart = Time.sTime;
			return true;
		}
		public void CrossFade(string animation) { Play(animation); }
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
		public void Play(string stateName) { }
	}

	[Serializable]
	public struct Keyframe
	{
		public float time, value, inTangent, outTangent;
		public Keyframe(float time, float value) : this(time, value, 0f, 0f) { }
		public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
	}

	// a curve set in the inspector; without art it has the keys the code gives it
	[Serializable]
	public class AnimationCurve
	{
		Keyframe[] mKeys = new Keyframe[0];
		public AnimationCurve() { }
		public AnimationCurve(params Keyframe[] keys)
		{
			mKeys = keys == null ? new Keyframe[0] : (Keyframe[])keys.Clone();
			Array.Sort(mKeys, (a, b) => a.time.CompareTo(b.time));
		}
		public int length { get { return mKeys.Length; } }

		// clamped at both ends; cubic Hermite between keys (an infinite tangent holds the value)
		public float Evaluate(float t)
		{
			int n = mKeys.Length;
			if (n == 0) return 0f;
			if (t <= mKeys[0].time) return mKeys[0].value;
			if (t >= mKeys[n - 1].time) return mKeys[n - 1].value;
			int i = 0;
			while (t >= mKeys[i + 1].time) i++;
			Keyframe a = mKeys[i], b = mKeys[i + 1];
			float dt = b.time - a.time;
			if (float.IsInfinity(a.outTangent) || float.IsInfinity(b.inTangent)) return a.value;
			float s = (t - a.time) / dt, s2 = s * s, s3 = s2 * s;
			return (2 * s3 - 3 * s2 + 1) * a.value + (s3 - 2 * s2 + s) * a.outTangent * dt + (-2 * s3 + 3 * s2) * b.value + (s3 - s2) * b.inTangent * dt;
		}
	}

	[Serializable] public struct GradientColorKey { public Color color; public float time; public GradientColorKey(Color col, float time) { color = col; this.time = time; } }
	[Serializable] public struct GradientAlphaKey { public float alpha; public float time; public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; } }

	// white unless keys are given; colour and alpha keys interpolate linearly
	[Serializable]
	public class Gradient
	{
		public GradientColorKey[] colorKeys = { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
		public GradientAlphaKey[] alphaKeys = { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };

		static float Blend(float[] times, float[] values, float t)
		{
			int n = times.Length;
			if (n == 0) return 1f;
			if (t <= times[0]) return values[0];
			for (int i = 0; i < n - 1; i++)
				if (t <= times[i + 1])
				{
					float d = times[i + 1] - times[i];
					return values[i] + (values[i + 1] - values[i]) * (d > 0f ? (t - times[i]) / d : 1f);
				}
			return values[n - 1];
		}
		public Color Evaluate(float t)
		{
			GradientColorKey[] c = (GradientColorKey[])colorKeys.Clone();
			GradientAlphaKey[] a = (GradientAlphaKey[])alphaKeys.Clone();
			Array.Sort(c, (x, y) => x.time.CompareTo(y.time));
			Array.Sort(a, (x, y) => x.time.CompareTo(y.time));
			float[] ct = Array.ConvertAll(c, k => k.time), at = Array.ConvertAll(a, k => k.time);
			return new Color(Blend(ct, Array.ConvertAll(c, k => k.color.r), t), Blend(ct, Array.ConvertAll(c, k => k.color.g), t),
				Blend(ct, Array.ConvertAll(c, k => k.color.b), t), Blend(at, Array.ConvertAll(a, k => k.alpha), t));
		}
	}
}
