// Stand-in for Unity's player loop: object registry, Awake/OnEnable/Start/Update/LateUpdate/OnDisable/OnDestroy, Destroy at end of frame, scene loading.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Runtime
	{
		internal const double FrameSeconds = 1.0 / 30.0;
		internal static readonly List<GameObject> sObjects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> sBehaviours = new List<MonoBehaviour>();
		internal static readonly Dictionary<string, Action> sScenes = new Dictionary<string, Action>();
		internal static string sPendingLevel;
		static readonly List<KeyValuePair<Object, double>> sDestroyQueue = new List<KeyValuePair<Object, double>>();
		internal static readonly Assembly sEngineAssembly = typeof(Object).Assembly;

		// ---------- components and activation ----------
		internal static Component CreateRaw(GameObject go, Type t)
		{
			Component c = (Component)RuntimeHelpers.GetUninitializedObject(t);
			c.mGameObject = go;
			ConstructorInfo ctor = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try { if (ctor != null) ctor.Invoke(c, null); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
			c.mGameObject = go;
			go.mComponents.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null) sBehaviours.Add(mb);
			foreach (Type k in sTracked.Keys) if (k.IsInstanceOfType(c)) sTracked[k].Add(c);
			return c;
		}

		// components looked up every frame (Camera.main, raycasts, rigidbodies)
		static readonly Dictionary<Type, List<Component>> sTracked = new Dictionary<Type, List<Component>>
		{
			{ typeof(Camera), new List<Component>() }, { typeof(Collider), new List<Component>() }, { typeof(Rigidbody), new List<Component>() }
		};

		internal static Assembly sHost; // the program that registers the scenes and prefabs (Engine.RegisterScene)

		internal static Component AddComponent(GameObject go, Type t, bool sceneData)
		{
			if (t == null || !typeof(Component).IsAssignableFrom(t) || t.IsAbstract || t.IsInterface)
			{
				Debug.LogError("AddComponent: cannot add '" + t + "' to " + go.name);
				return null;
			}
			if (t == typeof(Transform)) return go.transform;
			Component c = CreateRaw(go, t);
			if (sceneData) Placeholders.FillFields(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && go.activeInHierarchy) Activate(mb);
			return c;
		}

		internal static void Activate(MonoBehaviour mb)
		{
			if (mb.mDestroyed) return;
			if (!mb.mAwoken) { mb.mAwoken = true; Messages.Call(mb, "Awake"); }
			if (mb.mEnabled && !mb.mOnEnabled && !mb.mDestroyed && mb.mGameObject.activeInHierarchy)
			{
				mb.mOnEnabled = true;
				Messages.Call(mb, "OnEnable");
			}
		}
		internal static void Deactivate(MonoBehaviour mb)
		{
			if (!mb.mOnEnabled) return;
			mb.mOnEnabled = false;
			Messages.Call(mb, "OnDisable");
		}
		internal static void EnabledChanged(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || !mb.mAwoken || mb.mDestroyed || !mb.mGameObject.activeInHierarchy) return;
			if (mb.mEnabled) Activate(mb); else Deactivate(mb);
		}

		static void Subtree(GameObject go, List<GameObject> into, bool activeOnly)
		{
			into.Add(go);
			foreach (Transform c in go.mTransform.mChildren)
				if (!activeOnly || c.mGameObject.mActiveSelf) Subtree(c.mGameObject, into, activeOnly);
		}

		internal static void ActivationChanged(GameObject go, bool was)
		{
			bool now = go.activeInHierarchy;
			if (was == now) return;
			List<GameObject> list = new List<GameObject>();
			Subtree(go, list, true);
			foreach (GameObject g in list)
				foreach (Component c in g.mComponents.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.mDestroyed) continue;
					if (now) { if (g.activeInHierarchy) Activate(mb); }
					else { Deactivate(mb); Coroutines.Stop(mb, x => true); }
				}
		}

		internal static void SetAsset(GameObject go, bool asset)
		{
			List<GameObject> list = new List<GameObject>();
			Subtree(go, list, false);
			foreach (GameObject g in list)
			{
				g.mAsset = asset;
				if (asset) sObjects.Remove(g);
				else if (!sObjects.Contains(g)) sObjects.Add(g);
			}
		}

		// ---------- destruction ----------
		internal static void ScheduleDestroy(Object o, float t)
		{
			sDestroyQueue.Add(new KeyValuePair<Object, double>(o, Time.sTime + Math.Max(0f, t)));
		}

		internal static void DestroyNow(Object o)
		{
			if (o.mDestroyed) return;
			GameObject go = o as GameObject;
			if (go != null) { DestroyGameObject(go); return; }
			if (o is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
			Component c = o as Component;
			if (c != null)
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null)
				{
					Deactivate(mb);
					Coroutines.Stop(mb, x => true);
					if (mb.mAwoken) Messages.Call(mb, "OnDestroy");
					sBehaviours.Remove(mb);
				}
				c.mDestroyed = true;
				if (c.mGameObject != null) c.mGameObject.mComponents.Remove(c);
				return;
			}
			o.mDestroyed = true;
		}

		static void DestroyGameObject(GameObject go)
		{
			List<GameObject> list = new List<GameObject>();
			Subtree(go, list, false);
			foreach (GameObject g in list)
				foreach (Component c in g.mComponents.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null) continue;
					Deactivate(mb);
					Coroutines.Stop(mb, x => true);
				}
			foreach (GameObject g in list)
				foreach (Component c in g.mComponents.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.mAwoken && !mb.mDestroyed) Messages.Call(mb, "OnDestroy");
				}
			Transform p = go.mTransform.mParent;
			if (!ReferenceEquals(p, null)) p.mChildren.Remove(go.mTransform);
			foreach (GameObject g in list)
			{
				g.mDestroyed = true;
				foreach (Component c in g.mComponents) c.mDestroyed = true;
			}
			sBehaviours.RemoveAll(m => m.mDestroyed);
			sObjects.RemoveAll(g => g.mDestroyed);
		}

		static void ProcessDestroys()
		{
			if (sDestroyQueue.Count == 0) return;
			List<Object> due = new List<Object>();
			for (int i = 0; i < sDestroyQueue.Count; i++)
				if (sDestroyQueue[i].Value <= Time.sTime + 1e-6) { due.Add(sDestroyQueue[i].Key); sDestroyQueue.RemoveAt(i); i--; }
			foreach (Object o in due) if (!o.mDestroyed) DestroyNow(o);
		}

		// ---------- frame loop ----------
		static void RunStarts()
		{
			for (int pass = 0; pass < 100; pass++)
			{
				bool any = false;
				foreach (MonoBehaviour mb in sBehaviours.ToArray())
				{
					if (mb.mStarted || !mb.mAwoken || mb.mDestroyed || !mb.isActiveAndEnabled) continue;
					mb.mStarted = true;
					any = true;
					Messages.Call(mb, "Start");
				}
				if (!any) break;
			}
		}

		static void Tick(string message)
		{
			foreach (MonoBehaviour mb in sBehaviours.ToArray())
				if (mb.mStarted && !mb.mDestroyed && mb.isActiveAndEnabled) Messages.CallIfDeclared(mb, message);
		}

		internal static void Frame()
		{
			Time.Advance();
			Input.BeginFrame();
			RunStarts();
			Tick("FixedUpdate");
			Physics.Step();
			Coroutines.Resume(Coroutines.Phase.Fixed);
			Input.MouseEvents();
			RunStarts();
			Tick("Update");
			Coroutines.Resume(Coroutines.Phase.Normal);
			Tick("LateUpdate");
			foreach (Component cam in AllComponents(typeof(Camera), true))
				if (((Camera)cam).enabled)
					foreach (Component c in cam.mGameObject.mComponents.ToArray())
						if (c is MonoBehaviour && ((MonoBehaviour)c).isActiveAndEnabled) Messages.CallIfDeclared((MonoBehaviour)c, "OnPostRender");
			Coroutines.Resume(Coroutines.Phase.EndOfFrame);
			ProcessDestroys();
			if (sPendingLevel != null)
			{
				string n = sPendingLevel;
				sPendingLevel = null;
				LoadNow(n);
			}
		}

		// ---------- scenes ----------
		internal static void LoadNow(string name)
		{
			Action build;
			if (name == null || !sScenes.TryGetValue(name, out build))
			{
				Debug.LogError("Scene '" + name + "' has no builder");
				return;
			}
			foreach (GameObject g in sObjects.ToArray())
				if (!g.mDestroyed && ReferenceEquals(g.mTransform.mParent, null) && !g.mKeep) DestroyNow(g);
			Application.sLoadedLevelName = name;
			try { build(); }
			catch (Exception e) { Debug.LogException(e); }
		}

		internal static void Reset()
		{
			for (int pass = 0; pass < 10 && sObjects.Count > 0; pass++)
				foreach (GameObject g in sObjects.ToArray())
					if (!g.mDestroyed && ReferenceEquals(g.mTransform.mParent, null)) DestroyNow(g);
			foreach (GameObject g in sObjects) g.mDestroyed = true;
			sObjects.Clear();
			sBehaviours.Clear();
			sDestroyQueue.Clear();
			sPendingLevel = null;
			Coroutines.Clear();
			Placeholders.Clear();
			foreach (List<Component> l in sTracked.Values) l.Clear();
			Time.Reset();
			Input.Reset();
			Application.sLoadedLevelName = "";
		}

		// ---------- lookups ----------
		internal static List<Component> AllComponents(Type t, bool activeOnly)
		{
			List<Component> r = new List<Component>();
			List<Component> tracked;
			if (activeOnly && sTracked.TryGetValue(t, out tracked))
			{
				tracked.RemoveAll(c => c.mDestroyed);
				foreach (Component c in tracked) if (c.mGameObject.activeInHierarchy) r.Add(c);
				return r;
			}
			foreach (GameObject g in sObjects)
			{
				if (g.mDestroyed || (activeOnly && !g.activeInHierarchy)) continue;
				foreach (Component c in g.mComponents) if (!c.mDestroyed && t.IsInstanceOfType(c)) r.Add(c);
			}
			return r;
		}

		static readonly Dictionary<string, Type> sTypes = new Dictionary<string, Type>();
		internal static Type FindType(string name)
		{
			Type t;
			if (sTypes.TryGetValue(name, out t)) return t;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
				foreach (Type x in types)
					if (x != null && (x.Name == name || x.FullName == name) && typeof(Component).IsAssignableFrom(x)) { t = x; break; }
				if (t != null) break;
			}
			if (t != null) sTypes[name] = t;
			return t;
		}
	}
}
