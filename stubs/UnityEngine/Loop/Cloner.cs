// Stand-in for Unity's Object.Instantiate: deep copy of a GameObject tree and its components, remapping references inside the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Cloner
	{
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly MethodInfo sMemberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		internal static Object Clone(Object original)
		{
			if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject go = original as GameObject;
			Component comp = original as Component;
			if (go == null && comp == null) return original.CloneAsset();
			GameObject src = go ?? comp.mGameObject;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject root = CopyTree(src, null, map, pairs);
			root.mName = src.mName + "(Clone)";
			foreach (var p in pairs) CopyFields(p.Key, p.Value, map);
			Runtime.SetAsset(root, false);
			Runtime.ActivationChanged(root, false);
			return go != null ? (Object)root : (Object)map[comp];
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject g = new GameObject(src.mName, true);
			g.mActiveSelf = src.mActiveSelf;
			g.mPlaceholder = src.mPlaceholder;
			g.tag = src.tag;
			g.layer = src.layer;
			map[src] = g;
			Transform st = src.mTransform, t = g.mTransform;
			map[st] = t;
			t.localPosition = st.localPosition;
			t.localRotation = st.localRotation;
			t.localScale = st.localScale;
			if (!ReferenceEquals(parent, null)) { t.mParent = parent; parent.mChildren.Add(t); }
			foreach (Component c in src.mComponents)
			{
				if (c is Transform || c.mDestroyed) continue;
				Component n = Runtime.CreateRaw(g, c.GetType());
				map[c] = n;
				pairs.Add(new KeyValuePair<Component, Component>(c, n));
			}
			foreach (Transform ch in st.mChildren)
				if (!ch.mGameObject.mDestroyed) CopyTree(ch.mGameObject, t, map, pairs);
			return g;
		}

		internal static void CopyFields(object src, object dst, Dictionary<object, object> map)
		{
			Behaviour sb = src as Behaviour;
			if (sb != null) ((Behaviour)dst).mEnabled = sb.mEnabled;
			for (Type k = src.GetType(); k != null && k != typeof(object) && k != typeof(MonoBehaviour) && k != typeof(Behaviour) && k != typeof(Component) && k != typeof(Object); k = k.BaseType)
			{
				bool engine = k.Assembly == Runtime.sEngineAssembly;
				foreach (FieldInfo f in k.GetFields(Flags))
				{
					if (f.IsNotSerialized || f.IsInitOnly || f.IsLiteral || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					if (!engine && !f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
					f.SetValue(dst, CopyValue(f.GetValue(src), map, 0));
				}
			}
		}

		static object CopyValue(object v, Dictionary<object, object> map, int depth)
		{
			if (v == null) return null;
			object mapped;
			if (v is Object) return map.TryGetValue(v, out mapped) ? mapped : v;
			Type t = v.GetType();
			if (t.IsValueType || v is string || depth > 8) return v;
			Array a = v as Array;
			if (a != null)
			{
				Array r = (Array)a.Clone();
				for (int i = 0; i < r.Length; i++) r.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
				return r;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList r = (IList)Activator.CreateInstance(t);
				foreach (object o in (IList)v) r.Add(CopyValue(o, map, depth + 1));
				return r;
			}
			if (t.IsSerializable && t.Assembly != typeof(object).Assembly && !typeof(Delegate).IsAssignableFrom(t))
			{
				if (map.TryGetValue(v, out mapped)) return mapped;
				object r = sMemberwise.Invoke(v, null);
				map[v] = r;
				for (Type k = t; k != null && k != typeof(object); k = k.BaseType)
					foreach (FieldInfo f in k.GetFields(Flags))
						if (!f.IsNotSerialized && !f.IsLiteral) f.SetValue(r, CopyValue(f.GetValue(v), map, depth + 1));
				return r;
			}
			return v;
		}
	}
}
