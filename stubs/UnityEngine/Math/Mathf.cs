// Stand-in for Unity's Mathf and Random (seedable; int Range excludes the upper bound, float Range includes it).
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 180f / PI;

		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Abs(float f) { return Math.Abs(f); }
		public static int Abs(int v) { return Math.Abs(v); }
		public static int Min(int a, int b) { return a < b ? a : b; }
		public static float Max(float a, float b) { return a > b ? a : b; }
		public static int Max(int a, int b) { return a > b ? a : b; }
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
		public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
		public static float Clamp01(float v) { return v < 0f ? 0f : v > 1f ? 1f : v; }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
	}

	public static class Random
	{
		static System.Random sRandom = new System.Random();
		public static void InitState(int seed) { sRandom = new System.Random(seed); }
		public static int Range(int min, int max) { return max > min ? min + sRandom.Next(max - min) : min; }
		public static float Range(float min, float max)
		{
			double u = Math.Min(1.0, sRandom.NextDouble() * (1.0 + 1e-7));
			return min + (float)u * (max - min);
		}
		public static float value { get { return Range(0f, 1f); } }
		public static Vector3 insideUnitSphere
		{
			get
			{
				double z = sRandom.NextDouble() * 2 - 1, a = sRandom.NextDouble() * Math.PI * 2, r = Math.Sqrt(1 - z * z);
				float len = (float)Math.Pow(sRandom.NextDouble(), 1.0 / 3.0);
				return new Vector3((float)(r * Math.Cos(a)), (float)(r * Math.Sin(a)), (float)z) * len;
			}
		}
	}
}
