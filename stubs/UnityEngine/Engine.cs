// Stand-in for the Unity player's host side: what the Player and the tests call to build scenes, run frames and feed input.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class Engine
	{
		public static Action<string> Log = Console.WriteLine;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RegisterScene(string name, Action build)
		{
			Runtime.sHost = Assembly.GetCallingAssembly();
			Runtime.sScenes[name] = build;
		}

		// a prefab's scripts and objects that its file would hold: added to the placeholder that Resources.Load gives for that path;
		// whole: they are all it holds, so its root makes up no blank children or components
		public static void RegisterPrefab(string path, Action<GameObject> build, bool whole = false)
		{
			Placeholders.sPrefabs[path] = build;
			if (whole) Placeholders.sWhole.Add(path);
		}


		public static void LoadFirst(string scene)
		{
			Runtime.Reset();
			Runtime.LoadNow(scene);
		}

		public static void Frame() { Runtime.Frame(); }

		public static void Run(float seconds)
		{
			double scaled = 0, unscaled = 0;
			while (scaled < seconds - 1e-6 && unscaled < seconds * 1000 + 1)
			{
				Runtime.Frame();
				scaled += Time.deltaTime;
				unscaled += Runtime.FrameSeconds;
				if (Time.deltaTime == 0f && unscaled >= seconds) break;
			}
		}

		public static List<GameObject> AllObjects()
		{
			List<GameObject> r = new List<GameObject>();
			foreach (GameObject g in Runtime.sObjects) if (!g.mDestroyed) r.Add(g);
			return r;
		}

		public static void Tap(Vector3 screenPos) { Input.sTaps.Enqueue(screenPos); }
	}
}
