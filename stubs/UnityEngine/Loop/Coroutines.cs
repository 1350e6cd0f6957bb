// Stand-in for Unity's coroutine scheduler, YieldInstruction types, Coroutine and AsyncOperation.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction { internal float mSeconds; public WaitForSeconds(float seconds) { mSeconds = seconds; } }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }
	/// <summary>
	/// Unlike Unity's, this AsyncOperation has no isDone, progress or allowSceneActivation, and a
	/// coroutine that yields one resumes on the next frame.
	/// </summary>
	public class AsyncOperation : YieldInstruction { }
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour mOwner;
		internal IEnumerator mRoot;
		internal readonly Stack<IEnumerator> mStack = new Stack<IEnumerator>();
		internal bool mDone;
		internal object mWait;
		internal int mFrame;
		internal double mUntil;
		internal bool mInEndPhase;
	}

	internal static class Coroutines
	{
		internal enum Phase { Fixed, Normal, EndOfFrame }
		static readonly List<Coroutine> sAll = new List<Coroutine>();
		static Phase sPhase = Phase.Normal;
		static bool sInPhase;

		internal static Coroutine Start(MonoBehaviour mb, IEnumerator e)
		{
			if (Object.IsNull(mb) || e == null) return null;
			if (!mb.mGameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { mOwner = mb, mRoot = e };
			c.mStack.Push(e);
			mb.mCoroutines.Add(c);
			sAll.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			while (!c.mDone)
			{
				if (c.mStack.Count == 0) { Finish(c); return; }
				IEnumerator e = c.mStack.Peek();
				bool moved;
				try { moved = e.MoveNext(); }
				catch (Exception ex) { Debug.LogException(ex); Finish(c); return; }
				if (c.mDone) return;
				if (!moved) { c.mStack.Pop(); continue; }
				object y = e.Current;
				IEnumerator nested = y as IEnumerator;
				if (nested != null) { c.mStack.Push(nested); continue; }
				c.mWait = y;
				c.mFrame = Time.frameCount;
				c.mInEndPhase = sInPhase && sPhase == Phase.EndOfFrame;
				WaitForSeconds w = y as WaitForSeconds;
				if (w != null) c.mUntil = Time.sTime + w.mSeconds;
				return;
			}
		}

		static void Finish(Coroutine c)
		{
			c.mDone = true;
			if (!ReferenceEquals(c.mOwner, null)) c.mOwner.mCoroutines.Remove(c);
		}

		static bool Ready(Coroutine c, Phase p)
		{
			object w = c.mWait;
			bool later = Time.frameCount > c.mFrame;
			if (w is WaitForEndOfFrame) return p == Phase.EndOfFrame && (later || !c.mInEndPhase);
			if (w is WaitForFixedUpdate) return p == Phase.Fixed && later;
			if (p != Phase.Normal) return false;
			if (w is WaitForSeconds) return later && Time.sTime >= c.mUntil - 1e-6;
			if (w is Coroutine) return ((Coroutine)w).mDone;
			if (w is WWW) return later && ((WWW)w).WaitDone();
			return later;
		}

		internal static void Resume(Phase p)
		{
			sPhase = p;
			sInPhase = true;
			try
			{
				foreach (Coroutine c in sAll.ToArray())
				{
					if (c.mDone) continue;
					if (c.mOwner.mDestroyed) { Finish(c); continue; }
					if (Ready(c, p)) Step(c);
				}
			}
			finally { sInPhase = false; }
			sAll.RemoveAll(c => c.mDone);
		}

		internal static void Stop(MonoBehaviour mb, Predicate<Coroutine> match)
		{
			foreach (Coroutine c in mb.mCoroutines.ToArray()) if (match(c)) Finish(c);
		}

		internal static void Clear()
		{
			foreach (Coroutine c in sAll) c.mDone = true;
			sAll.Clear();
		}
	}
}
