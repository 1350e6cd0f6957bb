using UnityEngine;

// On each pickable nut or egg: a tap whose ray (CameraObj's camera) hits this object sends Receiver "MeshPressed"(Id).
public class MeshPress : MonoBehaviour {

	public int Id;
	public GameObject Receiver;
	public GameObject CameraObj;

	void Update() {
		if (Input.GetMouseButtonDown(0) && Receiver != null)
		{
			RaycastHit hitinfo;
			Ray r = CameraObj.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(r, out hitinfo))
			{
				// Only the first collider the ray hits counts, so an object in front blocks the
				// tap.
				if (hitinfo.transform == transform)
				{
					// With DontRequireReceiver, a receiver without MeshPressed raises no error.
					Receiver.SendMessage("MeshPressed", Id, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}
}
