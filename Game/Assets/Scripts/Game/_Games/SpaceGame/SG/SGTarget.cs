/*
 * Sends Receiver this target's Id when the object is clicked.
 */
using UnityEngine;

public class SGTarget : MonoBehaviour {

	public int Id=0;
	public GameObject Receiver;

	void OnMouseDown () {
		if (Receiver!=null) {
			Receiver.SendMessage("SGTargetPressed",Id,SendMessageOptions.DontRequireReceiver);
		}
	}
}
