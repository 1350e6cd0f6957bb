// Stand-in for the art and prefabs that are not in the repo: blank assets for Resources.Load, placeholder GameObjects that grow the components and children asked of them, blank children for unset inspector fields.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Placeholders
	{
		static readonly Dictionary<string, Object> sAssets = new Dictionary<string, Object>();
		// what the host says a prefab holds besides blank art (Engine.RegisterPrefab), by Resources path
		internal static readonly Dictionary<string, Action<GameObject>> sPrefabs = new Dictionary<string, Action<GameObject>>();
		internal static readonly HashSet<string> sWhole = new HashSet<string>();

		internal static void Clear() { sAssets.Clear(); }

		internal static Object Load(string path, Type t)
		{
			if (t == null) t = typeof(GameObject);
			string key = t.FullName + "|" + path;
			Object o;
			if (sAssets.TryGetValue(key, out o) && !Object.IsNull(o)) return o;
			string name = path;
			int slash = name.LastIndexOf('/');
			if (slash >= 0) name = name.Substring(slash + 1);
			if (t == typeof(Object) || t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
			{
				GameObject go = new GameObject(name, true);
				go.mPlaceholder = !sWhole.Contains(path);
				Action<GameObject> build;
				if (sPrefabs.TryGetValue(path, out build)) build(go);
				o = t == typeof(Object) || t == typeof(GameObject) ? (Object)go : go.GetComponent(t);
			}
			else o = Blank(t, name);
			if (o != null) sAssets[key] = o;
			return o;
		}

		internal static Object Blank(Type t, string name)
		{
			Object o;
			if (t == typeof(Texture) || t == typeof(Texture2D)) o = new Texture2D(64, 64);
			else if (t == typeof(Material)) o = new Material(Shader.Find("Diffuse"));
			else if (t.IsAbstract || !typeof(Object).IsAssignableFrom(t) || t.GetConstructor(Type.EmptyTypes) == null) return null;
			else o = (Object)Activator.CreateInstance(t);
			o.name = name;
			return o;
		}

		internal static Component AddFor(GameObject go, Type t)
		{
			if (t == typeof(Renderer)) t = typeof(MeshRenderer); // a model's renderer
			if (t == null || !typeof(Component).IsAssignableFrom(t) || t.IsAbstract || t.IsInterface) return null;
			if (t.Assembly != Runtime.sEngineAssembly && AddedByCode(t)) return null; // the project adds it itself: not prefab data
			return Runtime.AddComponent(go, t, true);
		}

		// Project component types that the project's code adds with AddComponent<T>() (call/callvirt of that method spec).
		static HashSet<Type> sAddedByCode;
		static bool AddedByCode(Type t)
		{
			if (sAddedByCode == null)
			{
				sAddedByCode = new HashSet<Type>();
				MethodInfo add = typeof(GameObject).GetMethod("AddComponent", Type.EmptyTypes);
				const BindingFlags all = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
				foreach (Type k in SafeTypes(t.Assembly))
					foreach (MethodBase m in k.GetMethods(all).Cast<MethodBase>().Concat(k.GetConstructors(all)))
					{
						byte[] il = m.GetMethodBody()?.GetILAsByteArray();
						if (il == null) continue;
						for (int i = 0; i + 4 < il.Length; i++)
						{
							if ((il[i] != 0x28 && il[i] != 0x6F) || il[i + 4] != 0x2B) continue;
							try
							{
								MethodInfo r = m.Module.ResolveMethod(BitConverter.ToInt32(il, i + 1), k.IsGenericType ? k.GetGenericArguments() : null, m.IsGenericMethod ? m.GetGenericArguments() : null) as MethodInfo;
								if (r != null && r.IsGenericMethod && r.GetGenericMethodDefinition() == add) sAddedByCode.Add(r.GetGenericArguments()[0]);
							}
							catch (Exception) { }
						}
					}
			}
			return sAddedByCode.Contains(t);
		}

		static Type[] SafeTypes(Assembly a)
		{
			try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(x => x != null).ToArray(); }
		}

		internal static GameObject Child(GameObject parent, string name)
		{
			GameObject c = new GameObject(name);
			c.mPlaceholder = true;
			c.transform.SetParent(parent.transform, false);
			return c;
		}

		// inspector fields of project scripts that Unity would have filled from the scene or prefab data
		internal static void FillFields(Component c)
		{
			Type t = c.GetType();
			if (t.Assembly == Runtime.sEngineAssembly) return;
			for (Type k = t; k != null && k.Assembly != Runtime.sEngineAssembly; k = k.BaseType)
				foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized || f.IsInitOnly || f.IsLiteral) continue;
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
					if (f.GetValue(c) != null) continue;
					object v = Make(c.gameObject, f.FieldType, f.Name);
					if (v != null) f.SetValue(c, v);
				}
		}

		static object Make(GameObject go, Type ft, string name)
		{
			if (ft.IsArray) return ft.GetArrayRank() == 1 ? Array.CreateInstance(ft.GetElementType(), 0) : null;
			if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(ft);
			if (ft == typeof(string)) return "";
			if (ft.Assembly != Runtime.sEngineAssembly || ft.IsInterface) return null;
			if (ft == typeof(GameObject)) return Child(go, name);
			if (typeof(Component).IsAssignableFrom(ft))
			{
				if (ft.IsAbstract || ft == typeof(Component) || ft == typeof(Behaviour) || ft == typeof(MonoBehaviour)) return null;
				GameObject child = Child(go, name);
				return ft == typeof(Transform) ? (object)child.transform : child.AddComponent(ft);
			}
			if (typeof(Object).IsAssignableFrom(ft)) return ft == typeof(Object) ? null : Blank(ft, name);
			if (ft == typeof(AnimationCurve) || ft == typeof(Gradient)) return Activator.CreateInstance(ft);
			return null;
		}
	}
}
