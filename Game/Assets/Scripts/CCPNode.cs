using UnityEngine;

// One camera control point of a path: pose, distance from the previous node and from the first one.
public class CCPNode
{
	public Vector3 mPos;
	public Quaternion mRot;
	public float mDistance;
	public float mFullDistance;

	/// <summary>
	/// Only the pose is set here; both distances start at 0.
	/// </summary>
	public CCPNode(Vector3 aPos, Quaternion aRot)
	{
		mPos = aPos;
		mRot = aRot;
	}
}
