/*
 * Spawns a toucan above a nut that plays "swoop" once at half speed. The nut is destroyed a
 * quarter second into the clip, and the toucan destroys itself when the clip stops.
 */
using UnityEngine;

public class NutGrab : MonoBehaviour {

	Nut mNut;

	public static void Create(Nut aNut)
	{
		GameObject go = MyTools.AddChildPrefab(aNut.transform.parent.gameObject, "Prefabs/ToucanPrefab");

		Vector3 pos = aNut.transform.position;
		pos.y += 0.7f;
		go.transform.position = pos;
		go.transform.localEulerAngles = new Vector3(0, Random.value * 360, 0);
		go.layer = Layer.MiniGame;

		NutGrab nutGrap = go.GetComponent<NutGrab>();
		nutGrap.mNut = aNut;
		go.GetComponent<Animation>().Play("swoop");
		go.GetComponent<Animation>()["swoop"].wrapMode = WrapMode.Once;
		go.GetComponent<Animation>()["swoop"].speed = 0.5f;
	}

	// Update is called once per frame
	void Update () {
		if (mNut != null)
		{
			// Clip time advances at speed 0.5, so 0.25 s of clip is about half a second of real
			// time.
			if (GetComponent<Animation>()["swoop"].time >= 0.25f)
			{
				Destroy(mNut.gameObject);
				mNut = null;
				Sfx.PlaySfx("Button");
			}
		}

		// destroy if anim finish
		if (!GetComponent<Animation>().isPlaying)
		{
			Destroy(gameObject);
		}
	}
}
