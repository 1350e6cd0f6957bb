/*
 * Puts the object at the preset position and rotation found at the given index of both arrays.
 */
using UnityEngine;

public class MovableObject : MonoBehaviour {

	public Vector3 [] objectPostion;
	public Vector3 [] objectRotation;

	public void ArrangeObject(int randomSeed)
	{
		Debug.Log ("rearranging");
		gameObject.transform.localPosition = objectPostion [randomSeed];
		gameObject.transform.localEulerAngles = objectRotation [randomSeed];

	}

}
