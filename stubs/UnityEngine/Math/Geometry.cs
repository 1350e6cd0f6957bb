// Stand-in for Unity's Rect and Ray.
using System;

namespace UnityEngine
{
	public struct Rect
	{
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public float x { get; set; }
		public float y { get; set; }
		public float width { get; set; }
		public float height { get; set; }
	}

	public struct Ray
	{
		Vector3 mDirection;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; mDirection = direction.normalized; }
		public Vector3 origin { get; set; }
		public Vector3 direction { get { return mDirection; } set { mDirection = value.normalized; } }
	}
}
