/*
 * Plain holder pairing an id and count with a torque vector.
 */
using UnityEngine;

public class TorqueData {
	public int mId;
	public int mCount;
	public Vector3 mTorque;
	public TorqueData(){
		
	}
}
