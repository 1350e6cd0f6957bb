// Stand-in for Unity's Camera: Camera.main and screen/viewport/world conversions on a simple perspective or orthographic model; Render is a no-op.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
		public RenderTexture targetTexture { get; set; }
		float mAspect = -1f;
		public float aspect
		{
			get { Rect p = PixelRect; return mAspect > 0f ? mAspect : (p.height > 0f ? p.width / p.height : 1f); }
			set { mAspect = value; }
		}
		Rect PixelRect
		{
			get
			{
				float w = targetTexture != null ? targetTexture.width : Screen.width, h = targetTexture != null ? targetTexture.height : Screen.height;
				Rect r = rect;
				return new Rect(r.x * w, r.y * h, r.width * w, r.height * h);
			}
		}

		// the first enabled camera tagged MainCamera on an active object
		public static Camera main
		{
			get
			{
				foreach (Component c in Runtime.AllComponents(typeof(Camera), true))
					if (((Camera)c).enabled && c.gameObject.tag == "MainCamera") return (Camera)c;
				return null;
			}
		}

		public void Render() { }

		// half extents of the view at distance z (perspective) or absolute (orthographic)
		Vector2 Half(float z)
		{
			if (orthographic) return new Vector2(orthographicSize * aspect, orthographicSize);
			float t = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f) * z;
			return new Vector2(t * aspect, t);
		}

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Vector2 h = Half(v.z);
			return transform.position + transform.rotation * new Vector3((v.x * 2f - 1f) * h.x, (v.y * 2f - 1f) * h.y, v.z);
		}
		Vector3 WorldToViewportPoint(Vector3 world)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (world - transform.position);
			Vector2 h = Half(orthographic ? 1f : l.z);
			float hx = h.x == 0f ? 1f : h.x, hy = h.y == 0f ? 1f : h.y;
			return new Vector3((l.x / hx + 1f) / 2f, (l.y / hy + 1f) / 2f, l.z);
		}
		Vector3 ScreenToViewportPoint(Vector3 p) { Rect r = PixelRect; return new Vector3((p.x - r.x) / r.width, (p.y - r.y) / r.height, p.z); }
		Vector3 ViewportToScreenPoint(Vector3 v) { Rect r = PixelRect; return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z); }
		public Vector3 ScreenToWorldPoint(Vector3 p) { return ViewportToWorldPoint(ScreenToViewportPoint(p)); }
		public Vector3 WorldToScreenPoint(Vector3 w) { return ViewportToScreenPoint(WorldToViewportPoint(w)); }
		// the ray starts on the near plane, as Unity's does
		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 v = ScreenToViewportPoint(p);
			Vector3 near = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane));
			return new Ray(near, orthographic ? transform.forward : near - transform.position);
		}
	}
}
