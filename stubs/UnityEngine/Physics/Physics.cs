// Stand-in for Unity's physics: Raycast/RaycastAll against the world-space boxes of active colliders; Rigidbody velocity under Physics.gravity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct RaycastHit
	{
		internal Collider mCollider;
		internal float mDistance;
		public Collider collider { get { return mCollider; } }
		public Transform transform { get { return mCollider == null ? null : mCollider.transform; } }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;

		// local-space box (center, half size) the ray is tested against
		internal virtual void LocalBox(out Vector3 center, out Vector3 half) { center = Vector3.zero; half = Vector3.one * 0.5f; }
		// distance along the world ray to the entry point, or -1
		internal float Hit(Ray ray)
		{
			Matrix4x4 w2l = transform.localToWorldMatrix.inverse;
			Vector3 o = w2l.MultiplyPoint(ray.origin), d = w2l.MultiplyVector(ray.direction);
			Vector3 c, h;
			LocalBox(out c, out h);
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float lo = c[i] - h[i], hi = c[i] + h[i];
				if (Math.Abs(d[i]) < 1e-9f) { if (o[i] < lo || o[i] > hi) return -1f; continue; }
				float t1 = (lo - o[i]) / d[i], t2 = (hi - o[i]) / d[i];
				tmin = Math.Max(tmin, Math.Min(t1, t2));
				tmax = Math.Min(tmax, Math.Max(t1, t2));
				if (tmin > tmax) return -1f;
			}
			if (tmax < 0f) return -1f;
			return Vector3.Distance(ray.origin, transform.TransformPoint(o + d * Math.Max(tmin, 0f)));
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		internal override void LocalBox(out Vector3 c, out Vector3 half) { c = center; half = size * 0.5f; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public bool isKinematic { get; set; }
		Vector3 mAngularVelocity;
		// a torque over one frame on a unit mass
		public void AddTorque(float x, float y, float z) { mAngularVelocity += new Vector3(x, y, z) * Time.deltaTime; }

		internal void Step(float dt)
		{
			if (isKinematic || dt <= 0f) return;
			velocity += Physics.gravity * dt;
			transform.position += velocity * dt;
			if (mAngularVelocity.sqrMagnitude > 1e-12f)
				transform.rotation = Quaternion.AngleAxis(mAngularVelocity.magnitude * dt * Mathf.Rad2Deg, mAngularVelocity) * transform.rotation;
		}
	}

	public static class Physics
	{
		const int DefaultRaycastLayers = ~(1 << 2);
		public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

		internal static void Step()
		{
			float dt = Time.deltaTime;
			foreach (Component c in Runtime.AllComponents(typeof(Rigidbody), true)) ((Rigidbody)c).Step(dt);
		}

		// nearest first; colliders of the Ignore Raycast layer (2) and layers outside the mask are skipped
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
		{
			Ray ray = new Ray(origin, direction);
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Component c in Runtime.AllComponents(typeof(Collider), true))
			{
				Collider col = (Collider)c;
				if (!col.enabled || (layerMask & (1 << col.gameObject.layer)) == 0) continue;
				float d = col.Hit(ray);
				if (d >= 0f && d <= maxDistance) hits.Add(new RaycastHit { mCollider = col, mDistance = d });
			}
			hits.Sort((a, b) => a.mDistance.CompareTo(b.mDistance));
			return hits.ToArray();
		}
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			RaycastHit[] all = RaycastAll(ray.origin, ray.direction, maxDistance, DefaultRaycastLayers);
			hitInfo = all.Length > 0 ? all[0] : new RaycastHit();
			return all.Length > 0;
		}
	}
}
