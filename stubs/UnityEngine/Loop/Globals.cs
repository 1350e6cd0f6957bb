// Stand-in for Unity's Time, Debug, Application, Screen, PlayerPrefs and Resources.
using System;

namespace UnityEngine
{
	// simulated time: every frame lasts 1/30 s, scaled by timeScale
	public static class Time
	{
		internal static double sTime;
		static float sScale = 1f;
		public static float deltaTime { get; private set; }
		public static float timeScale { get { return sScale; } set { sScale = Math.Max(0f, value); } }
		public static int frameCount { get; private set; }

		internal static void Advance()
		{
			double dt = Runtime.FrameSeconds * sScale;
			deltaTime = (float)dt;
			sTime += dt;
			frameCount++;
		}
		internal static void Reset()
		{
			sTime = 0;
			sScale = 1f;
			deltaTime = 0f;
			frameCount = 0;
		}
	}

	public static class Debug
	{
		static void Write(object message) { Action<string> sink = Engine.Log; if (sink != null) sink(message == null ? "Null" : message.ToString()); }
		public static void Log(object message) { Write(message); }
		public static void LogWarning(object message) { Write(message); }
		public static void LogError(object message) { Write(message); }
		internal static void LogException(Exception e) { Write(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }
	}

	public static class Application
	{
		internal static string sLoadedLevelName = "";
		public static string loadedLevelName { get { return sLoadedLevelName; } }
		public static bool isEditor { get { return false; } }
		public static int targetFrameRate { get; set; }
		// the scene loads at the end of the current frame
		public static void LoadLevel(string name) { Runtime.sPendingLevel = name; }
	}

	public static class Screen
	{
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	// nothing is stored on disk; the game only ever clears the prefs
	public static class PlayerPrefs
	{
		public static void DeleteAll() { }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Placeholders.Load(path, typeof(GameObject)); }
		public static Object Load(string path, Type systemTypeInstance) { return Placeholders.Load(path, systemTypeInstance); }
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}
}
