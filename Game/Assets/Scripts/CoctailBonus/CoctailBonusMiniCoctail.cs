/*
 * Lets the player tap this cocktail once. A raycast hit on its own collider plays the drink
 * animation and sound; about 2.9 seconds later the cocktail slides 25 units right and is destroyed
 * one second after that.
 */
using UnityEngine;

public class CoctailBonusMiniCoctail : MonoBehaviour {
	
	public GameObject 	goGlass;
	private bool 		isOne;
	
	private float mTime = -1f;
	private float mEndTime = 3f;

	// Use this for initialization
	void Start () {
		isOne = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetButtonUp("Fire1")){
			Ray ray = DGame.GetMyMainCamera().ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			if (Physics.Raycast(ray, out hit, 100f)){
				if (hit.collider == GetComponent<Collider>() && !isOne){
					goGlass.GetComponent<Animation>().Play("Martini@DrinkUp");
					isOne = true;
					Sfx.PlaySfx("minigame_drinkUp");
					// The timer starts at 0.1 because a positive value means it is running, while
					// -1 means idle.
					mTime = 0.1f;
				}
			}
		}
		
		if (mTime > 0){
			mTime += Time.deltaTime;
			if (mTime > mEndTime){
				mTime = -1f;
				
				iTween.MoveTo(gameObject, iTween.Hash("x", gameObject.transform.localPosition.x + 25, "time", 0.5f, "easetype", iTween.EaseType.easeInOutExpo, "islocal", true));
				Destroy(gameObject, 1);
			}
		}
	}
}
