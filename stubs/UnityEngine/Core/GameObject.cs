// Stand-in for Unity's GameObject: components, activation, tags, layers, Find, messages.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> mComponents = new List<Component>();
		internal Transform mTransform;
		internal bool mActiveSelf = true;
		internal bool mKeep;        // DontDestroyOnLoad
		internal bool mAsset;       // a loaded asset (prefab template), not part of the scene
		internal bool mPlaceholder; // stands for missing art: answers GetComponent/Find by adding
		string mTag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { }
		internal GameObject(string name, bool asset)
		{
			mName = name;
			mAsset = asset;
			mTransform = new Transform();
			mTransform.mGameObject = this;
			mComponents.Add(mTransform);
			if (!mAsset) Runtime.sObjects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return mTransform; } }
		public int layer { get; set; }
		public string tag { get { return mTag; } set { mTag = value; } }

		public bool activeSelf { get { return mActiveSelf; } }
		public bool activeInHierarchy
		{
			get
			{
				if (!mActiveSelf || mDestroyed) return false;
				Transform p = mTransform.mParent;
				return ReferenceEquals(p, null) ? !mAsset : p.mGameObject.activeInHierarchy;
			}
		}
		public void SetActive(bool value)
		{
			if (mActiveSelf == value) return;
			bool was = activeInHierarchy;
			mActiveSelf = value;
			Runtime.ActivationChanged(this, was);
		}

		// components
		public Component GetComponent(Type t)
		{
			foreach (Component c in mComponents) if (!c.mDestroyed && t.IsInstanceOfType(c)) return c;
			if (mPlaceholder) return Placeholders.AddFor(this, t);
			return null;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(string type)
		{
			foreach (Component c in mComponents) if (!c.mDestroyed && c.GetType().Name == type) return c;
			if (mPlaceholder) return Placeholders.AddFor(this, Runtime.FindType(type));
			return null;
		}
		public T[] GetComponents<T>()
		{
			List<T> r = new List<T>();
			foreach (Component c in mComponents) if (!c.mDestroyed && c is T) r.Add((T)(object)c);
			return r.ToArray();
		}
		public Component GetComponentInChildren(Type t, bool includeInactive)
		{
			Component c = FindInChildren(t, includeInactive);
			if (c == null && mPlaceholder) c = Placeholders.AddFor(this, t);
			return c;
		}
		Component FindInChildren(Type t, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) return null;
			foreach (Component c in mComponents) if (!c.mDestroyed && t.IsInstanceOfType(c)) return c;
			foreach (Transform ch in mTransform.mChildren)
			{
				Component c = ch.mGameObject.FindInChildren(t, includeInactive);
				if (c != null) return c;
			}
			return null;
		}
		public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T), false); }
		public Component[] GetComponentsInChildren(Type t, bool includeInactive = false)
		{
			List<Component> r = new List<Component>();
			CollectInChildren(t, includeInactive, r);
			return r.ToArray();
		}
		void CollectInChildren(Type t, bool includeInactive, List<Component> r)
		{
			if (!includeInactive && !activeInHierarchy) return;
			foreach (Component c in mComponents) if (!c.mDestroyed && t.IsInstanceOfType(c)) r.Add(c);
			foreach (Transform ch in mTransform.mChildren.ToArray()) ch.mGameObject.CollectInChildren(t, includeInactive, r);
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			Component[] a = GetComponentsInChildren(typeof(T), includeInactive);
			T[] r = new T[a.Length];
			for (int i = 0; i < a.Length; i++) r[i] = (T)(object)a[i];
			return r;
		}
		public Component GetComponentInParent(Type t)
		{
			for (Transform p = mTransform; !ReferenceEquals(p, null); p = p.mParent)
			{
				if (!p.mGameObject.activeInHierarchy) continue;
				foreach (Component c in p.mGameObject.mComponents) if (!c.mDestroyed && t.IsInstanceOfType(c)) return c;
			}
			return null;
		}
		public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }

		// only the host's scene and prefab data get placeholders for unset inspector fields, as Unity's scene files fill them; a component the project's code adds keeps what the code gives it
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Component AddComponent(Type t) { return Runtime.AddComponent(this, t, Assembly.GetCallingAssembly() == Runtime.sHost); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public T AddComponent<T>() where T : Component { return (T)Runtime.AddComponent(this, typeof(T), Assembly.GetCallingAssembly() == Runtime.sHost); }

		// messages
		public void SendMessage(string methodName) { Messages.Send(this, methodName, null, false, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { Messages.Send(this, methodName, value, true, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { Messages.Send(this, methodName, null, false, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { Messages.Send(this, methodName, value, true, options); }
		public void BroadcastMessage(string methodName, object parameter) { Messages.Broadcast(this, methodName, parameter, true, SendMessageOptions.RequireReceiver); }

		// finding
		public static GameObject Find(string name)
		{
			if (name == null) return null;
			if (name.IndexOf('/') < 0)
			{
				foreach (GameObject g in Runtime.sObjects) if (!g.mDestroyed && g.mName == name && g.activeInHierarchy) return g;
				return null;
			}
			bool rootOnly = name.StartsWith("/");
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject g in Runtime.sObjects)
			{
				if (g.mDestroyed || g.mName != parts[0] || (rootOnly && !ReferenceEquals(g.mTransform.mParent, null))) continue;
				Transform t = g.mTransform;
				for (int i = 1; i < parts.Length && !ReferenceEquals(t, null); i++) t = t.FindDirect(parts[i]);
				if (!ReferenceEquals(t, null) && t.mGameObject.activeInHierarchy) return t.mGameObject;
			}
			return null;
		}
		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject g in Runtime.sObjects) if (!g.mDestroyed && g.mTag == tag && g.activeInHierarchy) return g;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> r = new List<GameObject>();
			foreach (GameObject g in Runtime.sObjects) if (!g.mDestroyed && g.mTag == tag && g.activeInHierarchy) r.Add(g);
			return r.ToArray();
		}
	}
}
