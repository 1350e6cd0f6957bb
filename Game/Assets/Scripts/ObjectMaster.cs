/*
 * Debug camera and layout controls. Space re-places the movable objects, and the arrow keys turn
 * and zoom the main camera.
 */
using UnityEngine;

public class ObjectMaster : MonoBehaviour {
	public Transform [] cameraPosition;
	public Transform movableObjects;
	
	void Update () {
	
		//press space to arrange 
		if(Input.GetKeyDown(KeyCode.Space)){
			RandomPlaceObjects();
		}
		
		if(Input.GetKey(KeyCode.LeftArrow)){
			MoveCamera(-1);

		}
		if(Input.GetKey(KeyCode.RightArrow)){
			MoveCamera(1);

		}
		if(Input.GetKey(KeyCode.UpArrow)){
			ZoomCamera(-1);
		}
		if(Input.GetKey(KeyCode.DownArrow)){
			ZoomCamera(1);			
		}
		

	}
	
	/// <summary>
	/// Yaw is clamped to 195–330 before the step is added. At 330 a right press gives 331, which is
	/// pulled back to 330 on the next frame.
	/// </summary>
	public void MoveCamera(int dir){
		//correct angle
		if(Camera.main.transform.eulerAngles.y < 195){
			Camera.main.transform.eulerAngles = new Vector3(Camera.main.transform.eulerAngles.x, 195, Camera.main.transform.eulerAngles.z);
		}
		if(Camera.main.transform.eulerAngles.y > 330){
			Camera.main.transform.eulerAngles = new Vector3(Camera.main.transform.eulerAngles.x, 330, Camera.main.transform.eulerAngles.z);
		}
		
		Camera.main.transform.eulerAngles = new Vector3(Camera.main.transform.eulerAngles.x, Camera.main.transform.eulerAngles.y + dir, Camera.main.transform.eulerAngles.z);
	
	}
	
	
	/// <summary>
	/// Field of view is clamped to 50–80 before adding dir, so it can go one past either limit for
	/// a frame.
	/// </summary>
	public void ZoomCamera(int dir){
		
		if(Camera.main.fieldOfView < 50){
			Camera.main.fieldOfView = 50;
		}
		if(Camera.main.fieldOfView > 80){
			Camera.main.fieldOfView = 80;
		}
		
				Camera.main.fieldOfView += dir;
	}
	
	public void RandomPlaceObjects(){
		
		// The integer Range returns 0, 1 or 2, so every MovableObject needs at least three entries
		// in both arrays.
		int random = Mathf.Abs(UnityEngine.Random.Range(0,3));
		
		movableObjects.BroadcastMessage("ArrangeObject", random);
		
	}
	
}
