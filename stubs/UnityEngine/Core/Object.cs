// Stand-in for Unity's UnityEngine.Object: identity, destroyed-equals-null, Destroy, Instantiate, DontDestroyOnLoad; the attributes scripts carry.
using System;

namespace UnityEngine
{
	public class Object
	{
		internal bool mDestroyed;
		internal string mName = "";
		static int sNextId = 1;
		internal int mId = sNextId++;

		public virtual string name { get { return mName; } set { mName = value; } }

		internal static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.mDestroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o)
		{
			if (o == null) return mDestroyed;
			return ReferenceEquals(this, o);
		}
		public override int GetHashCode() { return mId; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
		static readonly System.Reflection.MethodInfo sMemberwise = typeof(object).GetMethod("MemberwiseClone", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
		internal virtual Object CloneAsset()
		{
			Object o = (Object)sMemberwise.Invoke(this, null);
			o.mId = sNextId++;
			o.mName = mName + "(Clone)";
			return o;
		}

		public static void Destroy(Object o) { Destroy(o, 0f); }
		public static void Destroy(Object o, float t)
		{
			if (IsNull(o)) return;
			Runtime.ScheduleDestroy(o, t);
		}
		public static void DontDestroyOnLoad(Object o)
		{
			if (IsNull(o)) return;
			GameObject go = o as GameObject ?? (o as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.mKeep = true;
		}

		public static Object Instantiate(Object original) { return Cloner.Clone(original); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original); }
	}

	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
