// Stand-in for Unity's render-only APIs (GL, Graphics, Gizmos, RenderSettings, QualitySettings, Handheld): they do nothing.
namespace UnityEngine
{
	public static class GL
	{
		public const int QUADS = 7;
		public static void PushMatrix() { }
		public static void PopMatrix() { }
		public static void LoadOrtho() { }
		public static void Begin(int mode) { }
		public static void End() { }
		public static void Vertex3(float x, float y, float z) { }
		public static void MultiTexCoord(int unit, Vector3 v) { }
		public static void Color(Color c) { }
	}

	public static class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest, Material mat) { }
	}

	public static class Gizmos
	{
		public static Color color { get; set; }
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawSphere(Vector3 center, float radius) { }
	}

	public static class RenderSettings
	{
		public static Color fogColor { get; set; }
		public static float fogDensity { get; set; }
	}

	public static class QualitySettings
	{
		public static int antiAliasing { get; set; }
	}

	public static class Handheld
	{
		public static void Vibrate() { }
	}
}
