// Stand-in for Unity's Transform: parent/children tree with local and world position, rotation and scale.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		[NonSerialized] internal Transform mParent;
		[NonSerialized] internal List<Transform> mChildren = new List<Transform>();
		Vector3 mLocalPosition;
		Quaternion mLocalRotation = Quaternion.identity;
		Vector3 mLocalScale = Vector3.one;

		internal Transform() { }

		public Vector3 localPosition { get { return mLocalPosition; } set { mLocalPosition = value; } }
		public Quaternion localRotation { get { return mLocalRotation; } set { mLocalRotation = value.Normalized(); } }
		public Vector3 localScale { get { return mLocalScale; } set { mLocalScale = value; } }
		public Vector3 localEulerAngles { get { return mLocalRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value.x, value.y, value.z); } }

		public Vector3 position
		{
			get { return ReferenceEquals(mParent, null) ? mLocalPosition : mParent.localToWorldMatrix.MultiplyPoint(mLocalPosition); }
			set { localPosition = ReferenceEquals(mParent, null) ? value : mParent.localToWorldMatrix.inverse.MultiplyPoint(value); }
		}
		public Quaternion rotation
		{
			get { return ReferenceEquals(mParent, null) ? mLocalRotation : mParent.rotation * mLocalRotation; }
			set { localRotation = ReferenceEquals(mParent, null) ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }
		internal Vector3 lossyScale
		{
			get { return ReferenceEquals(mParent, null) ? mLocalScale : Vector3.Scale(mParent.lossyScale, mLocalScale); }
		}

		public Matrix4x4 localToWorldMatrix
		{
			get
			{
				Matrix4x4 m = Matrix4x4.TRS(mLocalPosition, mLocalRotation, mLocalScale);
				return ReferenceEquals(mParent, null) ? m : mParent.localToWorldMatrix * m;
			}
		}

		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		// hierarchy
		public Transform parent { get { return mParent; } set { SetParent(value, true); } }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (ReferenceEquals(p, mParent)) return;
			if (ReferenceEquals(p, null) == false && p.IsChildOf(this)) return;
			GameObject go = mGameObject;
			bool was = go.activeInHierarchy;
			Vector3 wp = position; Quaternion wr = rotation; Vector3 ws = lossyScale;
			if (!ReferenceEquals(mParent, null)) mParent.mChildren.Remove(this);
			mParent = p;
			if (!ReferenceEquals(p, null))
			{
				p.mChildren.Add(this);
				if (go.mAsset != p.mGameObject.mAsset) Runtime.SetAsset(go, p.mGameObject.mAsset);
			}
			if (worldPositionStays)
			{
				position = wp; rotation = wr;
				Vector3 ps = ReferenceEquals(p, null) ? Vector3.one : p.lossyScale;
				localScale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
			}
			Runtime.ActivationChanged(go, was);
		}
		static float Div(float a, float b) { return b == 0f ? a : a / b; }

		public Transform root { get { Transform t = this; while (!ReferenceEquals(t.mParent, null)) t = t.mParent; return t; } }
		public int childCount { get { return mChildren.Count; } }
		public Transform GetChild(int index) { return mChildren[index]; }
		internal bool IsChildOf(Transform p)
		{
			for (Transform t = this; !ReferenceEquals(t, null); t = t.mParent) if (ReferenceEquals(t, p)) return true;
			return false;
		}

		internal Transform FindDirect(string n)
		{
			foreach (Transform c in mChildren) if (!c.mGameObject.mDestroyed && c.mGameObject.mName == n) return c;
			return null;
		}
		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				Transform c = t.FindDirect(part);
				if (ReferenceEquals(c, null))
				{
					if (!t.mGameObject.mPlaceholder) return null;
					c = Placeholders.Child(t.mGameObject, part).transform;
				}
				t = c;
			}
			return t;
		}
		public IEnumerator GetEnumerator() { return mChildren.ToArray().GetEnumerator(); }

		// movement
		public void Translate(Vector3 t) { position += TransformDirection(t); }
		public void Rotate(Vector3 eulers) { localRotation = mLocalRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }
		public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
		public void LookAt(Transform target, Vector3 worldUp) { LookAt(target.position, worldUp); }
		public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 d = worldPosition - position;
			if (d.sqrMagnitude > 1e-12f) rotation = Quaternion.LookRotation(d, worldUp);
		}

		internal Vector3 TransformPoint(Vector3 p) { return localToWorldMatrix.MultiplyPoint(p); }
		internal Vector3 TransformDirection(Vector3 d) { return rotation * d; }
	}
}
