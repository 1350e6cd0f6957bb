// Stand-in for the iTween plug-in: MoveTo/MoveFrom/ScaleTo/RotateTo/RotateAdd/ColorTo add an iTween
// component to the target that interpolates over simulated time in its Update, with the easings
// and hash keys the scripts use, and removes itself when done (a ping-pong loop runs until stopped).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeInOutSine,
		easeOutSine,
		easeInOutCubic,
		easeInOutExpo,
		easeInBack,
		easeOutBounce,
		spring,
	}

	public enum LoopType
	{
		none,
		pingPong,
	}

	private enum Kind { Move, Scale, Rotate, Color }

	private Kind mKind;
	private Hashtable mArgs;
	private bool mAdd;         // RotateAdd: turn by "amount"
	private bool mLocal;
	private float mTime = 1f;
	private float mDelay;
	private EaseType mEase = EaseType.easeOutSine;
	private LoopType mLoop = LoopType.none;

	private float mClock;
	private bool mStarted;
	private Vector3 mStart;
	private Vector3 mEnd;
	private Vector3[] mPath;

	public static Hashtable Hash(params object[] args)
	{
		if (args.Length % 2 != 0) throw new ArgumentException("iTween.Hash needs key/value pairs");
		Hashtable h = new Hashtable(args.Length / 2);
		for (int i = 0; i < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, false, false); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, true, false); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, false, false); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate, false, false); }
	public static void RotateAdd(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate, false, true); }
	public static void ColorTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Color, false, false); }

	// Stops and removes every tween of target.
	public static void Stop(GameObject target)
	{
		if (target == null) return;
		foreach (iTween t in target.GetComponents<iTween>())
		{
			t.enabled = false;
			Destroy(t);
		}
	}

	private static void Launch(GameObject target, Hashtable args, Kind kind, bool from, bool add)
	{
		if (target == null) return;
		iTween t = target.AddComponent<iTween>();
		t.mKind = kind;
		t.mArgs = args;
		t.mAdd = add;
		if (args.ContainsKey("time")) t.mTime = Convert.ToSingle(args["time"]);
		if (args.ContainsKey("delay")) t.mDelay = Convert.ToSingle(args["delay"]);
		if (args.ContainsKey("islocal")) t.mLocal = Convert.ToBoolean(args["islocal"]);
		if (args.ContainsKey("easetype"))
		{
			object e = args["easetype"];
			t.mEase = e is string ? (EaseType)Enum.Parse(typeof(EaseType), (string)e, true) : (EaseType)e;
		}
		if (args.ContainsKey("looptype"))
		{
			object l = args["looptype"];
			t.mLoop = l is string ? (LoopType)Enum.Parse(typeof(LoopType), (string)l, true) : (LoopType)l;
		}
		if (from)
		{
			// The object jumps to the given place now and travels back to where it was.
			t.mEnd = t.GetVector();
			t.mStart = t.Overlay(t.mEnd);
			t.SetVector(t.mStart);
			t.mStarted = true;
		}
	}

	void Update()
	{
		mClock += Time.deltaTime;
		if (mClock < mDelay) return;
		if (!mStarted) Begin();

		float p = mTime > 0f ? (mClock - mDelay) / mTime : 1f;
		bool done = false;
		if (mLoop == LoopType.pingPong)
		{
			int cycle = (int)Math.Floor(p);
			p -= cycle;
			if (cycle % 2 == 1) p = 1f - p;
		}
		else if (p >= 1f)
		{
			p = 1f;
			done = true;
		}

		Apply(done ? 1f : Ease(mEase, p));
		if (done)
		{
			enabled = false;
			Destroy(this);
		}
	}

	// Start values are read when the tween begins (after its delay); the newest tween of a kind wins.
	private void Begin()
	{
		mStarted = true;
		foreach (iTween other in GetComponents<iTween>())
		{
			if (other != this && other.mKind == mKind && other.mStarted && other.enabled)
			{
				other.enabled = false;
				Destroy(other);
			}
		}

		mStart = GetVector();
		if (mKind == Kind.Move && mArgs.ContainsKey("path"))
		{
			Vector3[] points = (Vector3[])mArgs["path"];
			bool moveToPath = !mArgs.ContainsKey("movetopath") || Convert.ToBoolean(mArgs["movetopath"]);
			if (moveToPath)
			{
				mPath = new Vector3[points.Length + 1];
				mPath[0] = mStart;
				Array.Copy(points, 0, mPath, 1, points.Length);
			}
			else
			{
				mPath = (Vector3[])points.Clone();
			}
		}
		else if (mKind == Kind.Rotate && mAdd)
		{
			Vector3 amount = (Vector3)mArgs["amount"];
			mEnd = new Vector3(mStart.x + amount.x, mStart.y + amount.y, mStart.z + amount.z);
		}
		else if (mKind == Kind.Rotate)
		{
			// Each angle turns the short way round.
			Vector3 to = Overlay(mStart);
			mEnd = new Vector3(mStart.x + DeltaAngle(mStart.x, to.x), mStart.y + DeltaAngle(mStart.y, to.y), mStart.z + DeltaAngle(mStart.z, to.z));
		}
		else
		{
			mEnd = Overlay(mStart);
		}
	}

	private void Apply(float e)
	{
		if (mPath != null)
		{
			SetVector(PathPoint(mPath, e));
			return;
		}
		SetVector(new Vector3(mStart.x + (mEnd.x - mStart.x) * e, mStart.y + (mEnd.y - mStart.y) * e, mStart.z + (mEnd.z - mStart.z) * e));
	}

	// v with the x, y, z (or a) values of the hash put over it.
	private Vector3 Overlay(Vector3 v)
	{
		if (mKind == Kind.Color)
		{
			if (mArgs.ContainsKey("a")) v.x = Convert.ToSingle(mArgs["a"]);
			return v;
		}
		if (mArgs.ContainsKey("x")) v.x = Convert.ToSingle(mArgs["x"]);
		if (mArgs.ContainsKey("y")) v.y = Convert.ToSingle(mArgs["y"]);
		if (mArgs.ContainsKey("z")) v.z = Convert.ToSingle(mArgs["z"]);
		return v;
	}

	// The tweened value: position, scale, euler angles, or the colour's alpha in x.
	private Vector3 GetVector()
	{
		Transform t = transform;
		switch (mKind)
		{
			case Kind.Move: return mLocal ? t.localPosition : t.position;
			case Kind.Scale: return t.localScale;
			case Kind.Rotate: return mLocal ? t.localEulerAngles : t.eulerAngles;
			default:
				Renderer r = GetComponent<Renderer>();
				return new Vector3(r != null ? r.material.color.a : 1f, 0f, 0f);
		}
	}

	private void SetVector(Vector3 v)
	{
		Transform t = transform;
		switch (mKind)
		{
			case Kind.Move:
				if (mLocal) t.localPosition = v; else t.position = v;
				break;
			case Kind.Scale:
				t.localScale = v;
				break;
			case Kind.Rotate:
				if (mLocal) t.localEulerAngles = v; else t.eulerAngles = v;
				break;
			default:
				Renderer r = GetComponent<Renderer>();
				if (r != null)
				{
					Color c = r.material.color;
					c.a = v.x;
					r.material.color = c;
				}
				break;
		}
	}

	private static float DeltaAngle(float from, float to)
	{
		float d = (to - from) % 360f;
		if (d > 180f) d -= 360f;
		if (d < -180f) d += 360f;
		return d;
	}

	// A smooth (Catmull-Rom) curve through the points, u from 0 to 1.
	private static Vector3 PathPoint(Vector3[] p, float u)
	{
		int n = p.Length;
		if (n == 1) return p[0];
		float s = u * (n - 1);
		int i = Math.Max(0, Math.Min(n - 2, (int)Math.Floor(s)));
		float f = s - i;
		Vector3 p0 = p[Math.Max(i - 1, 0)], p1 = p[i], p2 = p[i + 1], p3 = p[Math.Min(i + 2, n - 1)];
		return new Vector3(CatmullRom(p0.x, p1.x, p2.x, p3.x, f), CatmullRom(p0.y, p1.y, p2.y, p3.y, f), CatmullRom(p0.z, p1.z, p2.z, p3.z, f));
	}

	private static float CatmullRom(float a, float b, float c, float d, float t)
	{
		return 0.5f * (2f * b + (c - a) * t + (2f * a - 5f * b + 4f * c - d) * t * t + (3f * b - a - 3f * c + d) * t * t * t);
	}

	// Eased fraction of the way for a time fraction t in [0, 1]; back and spring overshoot.
	private static float Ease(EaseType type, float t)
	{
		switch (type)
		{
			case EaseType.easeInOutSine: return -(MathF.Cos(MathF.PI * t) - 1f) / 2f;
			case EaseType.easeOutSine: return MathF.Sin(t * MathF.PI / 2f);
			case EaseType.easeInOutCubic: return t < 0.5f ? 4f * t * t * t : 1f - MathF.Pow(-2f * t + 2f, 3f) / 2f;
			case EaseType.easeInOutExpo:
				if (t <= 0f) return 0f;
				if (t >= 1f) return 1f;
				return t < 0.5f ? MathF.Pow(2f, 20f * t - 10f) / 2f : (2f - MathF.Pow(2f, -20f * t + 10f)) / 2f;
			case EaseType.easeInBack:
				const float back = 1.70158f;
				return (back + 1f) * t * t * t - back * t * t;
			case EaseType.easeOutBounce: return BounceOut(t);
			case EaseType.spring: return 1f - MathF.Exp(-5f * t) * MathF.Cos(5f * MathF.PI * t) * (1f - t);
			default: return t;
		}
	}

	private static float BounceOut(float t)
	{
		const float n = 7.5625f, d = 2.75f;
		if (t < 1f / d) return n * t * t;
		if (t < 2f / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
		if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
		t -= 2.625f / d;
		return n * t * t + 0.984375f;
	}
}
