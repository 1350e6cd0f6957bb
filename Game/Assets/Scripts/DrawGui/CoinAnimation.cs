/*
 * Animates one coin as a static coroutine that the caller must start. After a staggered delay, a
 * coin sprite springs from aPosStart to a random midpoint, pauses, then flies to aPosEnd and is
 * destroyed. While a boost multiplier is active, even-indexed calls also show a "+N%" label, and
 * index 0 also animates the shared BoostPlusLabel.
 */
using UnityEngine;
using System;
using System.Collections;

public class CoinAnimation : MonoBehaviour
{
	public static IEnumerator CoinCreate(GameObject aRoot, Vector3 aPosStart, Vector3 aPosEnd, float aPlusY, int aIndex, bool isCoinSound = false){
		// The boost is forced to 0 during FreeSpinEnd, so no boost labels appear there.
		float dGameBoostMulti = BottomGui.mActiveBoostMultiplier;
		if (InGameGui.mInstance.mMyActualState == InGameGui.MyActualState.FreeSpinEnd){
			dGameBoostMulti = 0;
		}
		
		yield return new WaitForSeconds(0.5f);
		
		// A random extra delay staggers coins that were started together.
		yield return new WaitForSeconds(UnityEngine.Random.Range(0.02f, 0.3f));
		
		float 			mTimeIn = 0.7f;
		float 			mTimeIdle = 0.1f;
		float 			mTimeOut = 0.35f;
		// Midpoint example: a start y of -200 and an end y of 300 give -200 + (200 + 300) / 2 =
		// 50, plus a random ±100 and aPlusY. The x value is the start x ±80.
		Vector2 		pos1 = new Vector2(aPosStart.x + UnityEngine.Random.Range(-80.0f, 80.0f), aPosStart.y + (Mathf.Abs(aPosStart.y) + Mathf.Abs(aPosEnd.y))/2 + UnityEngine.Random.Range(-100f, 100f) + aPlusY);
		GameObject 		coinsPrefab = MyTools.GetResource("Prefabs/CoinsSpritePrefab", typeof(GameObject)) as GameObject;
		GameObject 		go = MyTools.AddChild(aRoot, coinsPrefab);
		
		go.transform.localPosition = aPosStart;
		go.transform.localScale = Vector3.zero;
		
		go.GetComponent<UISpriteAnimation>().framesPerSecond = UnityEngine.Random.Range(23, 35);
		
		iTween.MoveTo(go.transform.gameObject, iTween.Hash("x", pos1.x, "y", pos1.y, "time", mTimeIn, "easetype", iTween.EaseType.spring, "islocal", true));
		
		float 			mScale = 0.7f;
		iTween.ScaleTo(go.transform.gameObject, iTween.Hash("x", mScale, "y", mScale, "z", mScale, "time", mTimeIn, "easetype", iTween.EaseType.easeInOutExpo, "islocal", true));
		
		//---------------------------------------------------
		GameObject 		go2 = new GameObject();
		// go2 begins as an empty object. When no label is made it stays empty, and the later
		// tweens and Destroy act on that empty object.
		if (dGameBoostMulti > 0 && aIndex % 2 == 0){
			// An index divisible by 4 sends the label left (-150 to -100); other even indices send
			// it right (100 to 150).
			Vector2 		pos2 = new Vector2(aPosStart.x + ((aIndex % 4 == 0) ? UnityEngine.Random.Range(-150f, -100f) : UnityEngine.Random.Range(100f, 150f)), aPosStart.y + (Mathf.Abs(aPosStart.y) + Mathf.Abs(aPosEnd.y))/2 + UnityEngine.Random.Range(-100f, 100f) + aPlusY);
			GameObject 		coinsPrefab2 = MyTools.GetResource("Prefabs/CoinsPowerUp", typeof(GameObject)) as GameObject;
			// The text is written onto the loaded prefab before AddChild, so the new instance
			// carries it.
			coinsPrefab2.GetComponent<UILabel>().text = "+"+ dGameBoostMulti +"%";
			
			Destroy(go2);
			go2 = MyTools.AddChild(aRoot, coinsPrefab2);
			go2.transform.localPosition = aPosStart;
			go2.transform.localScale = Vector3.zero;		
			
			iTween.MoveTo(go2.transform.gameObject, iTween.Hash("x", pos2.x, "y", pos2.y, "time", mTimeIn, "easetype", iTween.EaseType.spring, "islocal", true));
			
			float 			mScale2 = 1.0f;
			iTween.ScaleTo(go2.transform.gameObject, iTween.Hash("x", mScale2, "y", mScale2, "z", mScale2, "time", mTimeIn, "easetype", iTween.EaseType.easeInOutExpo, "islocal", true));
		
			// Only index 0 raises the shared BoostPlusLabel to y 60, so each burst animates it
			// once.
			if (aIndex == 0){
				GameObject goPlus = GameObject.Find("BoostPlusLabel");
				if (goPlus != null){
					goPlus.GetComponent<UILabel>().text = "+"+ dGameBoostMulti +"%";
					
					iTween.ScaleTo(goPlus.transform.gameObject, iTween.Hash("x", mScale2, "y", mScale2, "z", mScale2, "time", mTimeIn, "easetype", iTween.EaseType.easeInOutExpo, "islocal", true));
				
					iTween.MoveTo(goPlus.transform.gameObject, iTween.Hash("y", 60, "time", mTimeIn/2, "easetype", iTween.EaseType.easeInOutExpo, "islocal", true));
				}
			}
		}
		//---------------------------------------------------
		yield return new WaitForSeconds(mTimeIn + mTimeIdle);
		//---------------------------------------------------
		
		float 			aScale = 0.3f;
		
		// After 0.8 s (0.7 in plus 0.1 idle), the coin shrinks to 0.3 while it flies to aPosEnd
		// over 0.35 s.
		iTween.MoveTo(go.transform.gameObject, iTween.Hash("x", aPosEnd.x, "y", aPosEnd.y, "time", mTimeOut, "easetype", iTween.EaseType.easeInBack, "islocal", true));
		iTween.ScaleTo(go.transform.gameObject, iTween.Hash("x", aScale, "y", aScale, "z", aScale, "time", mTimeOut, "easetype", iTween.EaseType.easeInBack, "islocal", true));
		
		if (aIndex % 2 == 0){
			iTween.MoveTo(go2.transform.gameObject, iTween.Hash("x", aPosEnd.x, "y", aPosEnd.y, "time", mTimeOut, "easetype", iTween.EaseType.easeInBack, "islocal", true));
			iTween.ScaleTo(go2.transform.gameObject, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", mTimeOut, "easetype", iTween.EaseType.easeInBack, "islocal", true));
		
			if (aIndex == 0){
				GameObject goPlus = GameObject.Find("BoostPlusLabel");
				if (goPlus != null){
					// Returns the shared label to scale 0 and y 0 over 0.7 s.
					iTween.ScaleTo(goPlus.transform.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "time", mTimeIn, "easetype", iTween.EaseType.easeInOutExpo, "islocal", true));
					iTween.MoveTo(goPlus.transform.gameObject, iTween.Hash("y", 0, "time", mTimeIn, "easetype", iTween.EaseType.easeInOutExpo, "islocal", true));
				}
			}
		}
		
		//---------------------------------------------------
		if (isCoinSound)
		{
			Sfx.PlaySfx("MagicCoins");
			yield return new WaitForSeconds(mTimeOut); 
		} else {
			yield return new WaitForSeconds(mTimeOut); 
		}
		
		//----------------------------------------
		Destroy(go);
		Destroy(go2);
	}
}
