// Stand-in for Unity's script messages: finds the method on the most-derived class by name (private, override or new-hidden) and calls it once; SendMessage/BroadcastMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Messages
	{
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<Type, Dictionary<string, List<MethodInfo[]>>> sCache = new Dictionary<Type, Dictionary<string, List<MethodInfo[]>>>();

		// candidate overloads per class level, most-derived first
		static List<MethodInfo[]> Levels(Type t, string name)
		{
			Dictionary<string, List<MethodInfo[]>> byName;
			if (!sCache.TryGetValue(t, out byName)) sCache[t] = byName = new Dictionary<string, List<MethodInfo[]>>();
			List<MethodInfo[]> levels;
			if (byName.TryGetValue(name, out levels)) return levels;
			levels = new List<MethodInfo[]>();
			for (Type k = t; k != null && k != typeof(MonoBehaviour) && k != typeof(Behaviour) && k != typeof(Component) && k != typeof(Object); k = k.BaseType)
			{
				List<MethodInfo> l = new List<MethodInfo>();
				foreach (MethodInfo m in k.GetMethods(Flags)) if (m.Name == name && !m.IsGenericMethodDefinition) l.Add(m);
				if (l.Count > 0) levels.Add(l.ToArray());
			}
			byName[name] = levels;
			return levels;
		}

		static bool Fits(ParameterInfo p, object arg, out object value)
		{
			Type pt = p.ParameterType;
			value = arg;
			if (arg == null) return !pt.IsValueType || Nullable.GetUnderlyingType(pt) != null;
			if (pt.IsInstanceOfType(arg)) return true;
			try
			{
				if (pt.IsEnum && (arg is int || arg is long)) { value = Enum.ToObject(pt, arg); return true; }
				if (pt.IsPrimitive && arg is IConvertible && arg.GetType().IsPrimitive) { value = Convert.ChangeType(arg, pt); return true; }
			}
			catch (Exception) { }
			return false;
		}
		static object Default(ParameterInfo p)
		{
			if (p.HasDefaultValue && p.DefaultValue != DBNull.Value) return p.DefaultValue;
			return p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null;
		}

		internal static MethodInfo Find(Type t, string name, object arg, bool hasArg, out object[] args)
		{
			args = null;
			foreach (MethodInfo[] level in Levels(t, name))
			{
				object v;
				if (hasArg) foreach (MethodInfo m in level) { ParameterInfo[] ps = m.GetParameters(); if (ps.Length == 1 && Fits(ps[0], arg, out v)) { args = new[] { v }; return m; } }
				foreach (MethodInfo m in level) if (m.GetParameters().Length == 0) { args = new object[0]; return m; }
				foreach (MethodInfo m in level)
				{
					ParameterInfo[] ps = m.GetParameters();
					if (hasArg && ps.Length > 0 && !Fits(ps[0], arg, out v)) continue;
					args = new object[ps.Length];
					for (int i = 0; i < ps.Length; i++) args[i] = i == 0 && hasArg ? (Fits(ps[0], arg, out v) ? v : null) : Default(ps[i]);
					return m;
				}
			}
			return null;
		}

		internal static void InvokeMethod(MonoBehaviour mb, MethodInfo m, object[] args)
		{
			object r;
			try { r = m.Invoke(mb, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return; }
			// a receiver may return a value; an IEnumerator runs as a coroutine (IEnumerator Start, SendMessage to a coroutine)
			IEnumerator e2 = r as IEnumerator;
			if (e2 != null && !mb.mDestroyed) Coroutines.Start(mb, e2);
		}

		static readonly Dictionary<Type, Dictionary<string, MethodInfo>> sLoop = new Dictionary<Type, Dictionary<string, MethodInfo>>();
		// engine messages: no argument
		internal static void Call(MonoBehaviour mb, string name) { CallIfDeclared(mb, name); }
		internal static void CallIfDeclared(MonoBehaviour mb, string name)
		{
			Type t = mb.GetType();
			Dictionary<string, MethodInfo> d;
			if (!sLoop.TryGetValue(t, out d)) sLoop[t] = d = new Dictionary<string, MethodInfo>();
			MethodInfo m;
			if (!d.TryGetValue(name, out m))
			{
				object[] a;
				m = Find(t, name, null, false, out a);
				if (m != null && m.GetParameters().Length != 0) m = null;
				d[name] = m;
			}
			if (m != null) InvokeMethod(mb, m, null);
		}

		static bool Deliver(GameObject go, string name, object arg, bool hasArg)
		{
			if (go.mDestroyed || !go.activeInHierarchy) return false;
			bool received = false;
			foreach (Component c in go.mComponents.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.mDestroyed) continue;
				object[] args;
				MethodInfo m = Find(mb.GetType(), name, arg, hasArg, out args);
				if (m == null) continue;
				received = true;
				InvokeMethod(mb, m, args);
			}
			return received;
		}

		static void Report(bool received, string name, SendMessageOptions o)
		{
			if (!received && o == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		internal static void Send(GameObject go, string name, object arg, bool hasArg, SendMessageOptions o)
		{
			Report(Deliver(go, name, arg, hasArg), name, o);
		}
		internal static void Broadcast(GameObject go, string name, object arg, bool hasArg, SendMessageOptions o)
		{
			bool r = BroadcastRec(go, name, arg, hasArg);
			if (!r && o == SendMessageOptions.RequireReceiver) Debug.LogError("BroadcastMessage " + name + " has no receiver!");
		}
		static bool BroadcastRec(GameObject go, string name, object arg, bool hasArg)
		{
			if (go.mDestroyed || !go.activeInHierarchy) return false;
			bool r = Deliver(go, name, arg, hasArg);
			foreach (Transform c in go.mTransform.mChildren.ToArray()) r |= BroadcastRec(c.mGameObject, name, arg, hasArg);
			return r;
		}
	}
}
