/*
 * Fly gives the butterfly its material, sets layer 0 through TF_Common.SetLayerReq and spawns one
 * of ButterflyPath_1 to ButterflyPath_7 at its position. It then makes that spline carry the
 * butterfly and attaches a ButterflyTrail child at its origin.
 */
using UnityEngine;

public class TF_Blooming_Butterfly : MonoBehaviour {
	public Material mMaterial ;
	public Renderer mRenderer ;
	GameObject mPath ;
	public void Fly()
	{
		mRenderer.sharedMaterial = mMaterial ;
		
		TF_Common.SetLayerReq(gameObject, 0) ;

		GameObject path = (TF_Loader.The.Load("ButterflyPath_" + Random.Range(1, 8))) ;
		mPath = (GameObject)Instantiate(path) ;
		mPath.transform.position = transform.position ;
		((TF_Spline)mPath.GetComponent(typeof(TF_Spline))).Travel(gameObject, true) ;
		GameObject trail = (GameObject)TF_Loader.The.Load("ButterflyTrail") ;
		GameObject newT = (GameObject)Instantiate(trail) ;
		newT.transform.parent = transform ;
		newT.transform.localPosition = Vector3.zero ;
		// Only when the object has a "win" clip does it play idle2 at 6.5x speed from a random
		// point, and destroy the butterfly and the path after 4 s.
		if(GetComponent<Animation>() && GetComponent<Animation>()["win"])
		{
			GetComponent<Animation>().CrossFade("idle2") ;
			GetComponent<Animation>()["idle2"].time = Random.Range(0, GetComponent<Animation>()["idle2"].length) ;
			GetComponent<Animation>()["idle2"].speed = 6.5f ;
			Destroy(gameObject, 4) ;
			Destroy(mPath, 4) ;
		}		
	}
}
