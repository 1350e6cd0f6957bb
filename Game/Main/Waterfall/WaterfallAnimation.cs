/*
 * On a single press that hits the "VizesesTouch" collider, places a particle effect at the press
 * point and plays it. The effect is created under AnimationBgPrefab the first time and reused
 * afterwards. The effect stops when the press is released. mIsTouch makes the raycast happen once
 * per press, not on every held frame.
 */
using UnityEngine;

public class WaterfallAnimation : MonoBehaviour {
	bool mIsTouch;
	GameObject goAnimationBg;
	GameObject goWaterfall;
	bool mIsWaterFallParticle;

	void Start()
	{
		goAnimationBg = GameObject.Find("AnimationBgPrefab");
	}

	void Update()
	{
		// Multi-touch is skipped entirely, so nothing is placed or stopped in those frames.
		if(Input.touchCount > 1) {
			return;
		}
		if(Input.GetMouseButton(0)){
			if(!mIsTouch)
			{
				Ray ray = DGame.GetMyMainCamera().ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				hit = new RaycastHit();
				if(Physics.Raycast(ray, out hit, 100))
				{
					if(hit.collider.name == "VizesesTouch")
					{
						Vector3 vClick = Input.mousePosition;
						// Sets the depth in front of the camera at which ScreenToWorldPoint places
						// the effect.
						vClick.z = 38.0f;

						if(goWaterfall == null) {
							goWaterfall = MyTools.AddChildPrefab(goAnimationBg, "Vizeses_Touch"); 
							goWaterfall.transform.localPosition = DGame.GetMyMainCamera().ScreenToWorldPoint(vClick);
						}
						else {
							goWaterfall.transform.localPosition = DGame.GetMyMainCamera().ScreenToWorldPoint(vClick);
							ParticleSystem vParticleSys = goWaterfall.GetComponent<ParticleSystem>();
							vParticleSys.Play();
						}
		
						mIsWaterFallParticle = true;
					}
				}
			}
			
			mIsTouch = true;
		} else if(!Input.GetMouseButton(0)) {
			if(mIsTouch) {
				mIsTouch = false;
				// Only presses that started the effect stop it, so releases elsewhere leave
				// goWaterfall alone.
				if(mIsWaterFallParticle) {
				mIsWaterFallParticle = false;
				ParticleSystem vParticleSys = goWaterfall.GetComponent<ParticleSystem>();
				vParticleSys.Stop();
				}
			}
		}    
	}  
}
