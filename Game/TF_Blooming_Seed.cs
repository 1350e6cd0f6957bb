/*
 * Runs one thrown bonus seed through BloomingSeedState in order: FLYING, WATERDROP_FALL,
 * WATERDROP_SPLASH, GROW_WAIT, GROW and OVER. Init must run first to set the win and the owning
 * bonus game. From GROW_WAIT the seed waits for the bonus game to call GrowPlant, which spawns the
 * rose and prints its win. One second later the seed reports through Win, and half a second after
 * that it destroys itself.
 */
using UnityEngine;

public enum  BloomingSeedState
{
	FLYING, WATERDROP_FALL, WATERDROP_SPLASH, GROW_WAIT, GROW, OVER	
}
[System.Serializable]
public class TF_Blooming_Seed : MonoBehaviour {
	public BloomingSeedState mState ;
	public TF_Blooming_BonusGame mBonusGame ;
	Vector3 mThrowPos ;
	float mRainDropFallSpeed ;
	GameObject mRainDrop ;
	int mWin = -1 ;
	float mTimer ;

	public void Init(int aWin, TF_Blooming_BonusGame aGame)
	{
		mBonusGame = aGame ;	
		mState = BloomingSeedState.FLYING ;
		mTimer = 2 ;
		mWin = aWin ;
	}

	public void WaterDrop()
	{
		GameObject raindrop = TF_Loader.The.Load("WaterDrop");
		mRainDrop = (GameObject)Instantiate(raindrop) ;
		mRainDrop.transform.position = mThrowPos ;
		// The drop starts 6 units above the landing point and, as WATERDROP_FALL shows, is caught
		// 0.5 units below ground, 6.5 units of fall in all.
		mRainDrop.transform.position = new Vector3(mRainDrop.transform.position.x, mRainDrop.transform.position.y + 6, mRainDrop.transform.position.z) ;
		mRainDropFallSpeed = 0 ;
		Destroy(mRainDrop, 2) ;
	}

	public void GrowPlant()
	{
		GameObject rose = TF_Loader.The.Load("Rose_Bonus_prefab_" + Random.Range(1, 4)) ;
		
		GameObject plant = (GameObject)Instantiate(rose) ;
		plant.transform.position = new Vector3(mThrowPos.x, mThrowPos.y - .2f, mThrowPos.z); 
		GameObject go = TF_Common.Find("R039", plant) ;
		// The text is "X" for a zero win, otherwise the number.
		string winInStr = string.Empty ;
		bool isWin ;
		if(mWin == 0)
		{
			winInStr = "X" ;
			isWin = false ;
		}
		else
		{
			winInStr = "" + mWin ;
			isWin = true ;
		}
		TF_DropTextMesh.Drop(winInStr, go.transform, 0.2f, isWin) ;
		if(mWin > 0)
		{
			plant.GetComponent<Animation>().Play("grow");
			plant.GetComponent<Animation>().CrossFadeQueued("idle");
		}
		else
		{
			GameObject streamer = (GameObject)TF_Common.Find("Bonus_Particle System", plant);
			if(streamer)
			{
				streamer.SetActive(false);
			}
			plant.GetComponent<Animation>().Play("grow2");
			plant.GetComponent<Animation>().CrossFadeQueued("idle2");
		}
		// Random.Range with ints excludes the top value, so the yaw is 130 to 209 degrees.
		int randRot = Random.Range(130, 210) ;
		Quaternion rot = plant.transform.rotation ;
		Vector3 eul = rot.eulerAngles ;
		eul.y = randRot ;
		rot.eulerAngles = eul ;
		plant.transform.rotation = rot ;
		plant.transform.localScale = Vector3.one * mBonusGame.GetFlowerScale(mWin) ;
		mBonusGame.AddFlower(plant) ;
		mState = BloomingSeedState.GROW ;
		mTimer = 1 ;
	}
	// Update is called once per frame
	void Update () {
		if(mState == BloomingSeedState.FLYING)
		{
			if(mTimer >= 0)
			{
				mTimer -= Time.deltaTime ;
				// The seed lands after its 2 s flight or as soon as it falls below the ground
				// marker. The landing point is set to ground height, so drop, splash and plant all
				// line up.
				if(mTimer < 0 || transform.position.y < mBonusGame.mGroundMarker.position.y)
				{
					mThrowPos = transform.position ;
					mThrowPos.y = mBonusGame.mGroundMarker.position.y ;
					WaterDrop() ;
					mState = BloomingSeedState.WATERDROP_FALL ;
				}
			}
		}
		else if(mState == BloomingSeedState.WATERDROP_FALL)
		{
			// Velocity grows by 58.8 units/s² and is applied after the update, so the 6.5-unit
			// fall takes roughly 0.47 s.
			mRainDropFallSpeed -= 9.8f * 6f * Time.deltaTime ;// times some tens...
			mRainDrop.transform.position = new Vector3(mRainDrop.transform.position.x, mRainDrop.transform.position.y + mRainDropFallSpeed * Time.deltaTime, mRainDrop.transform.position.z) ;
			if(mRainDrop.transform.position.y < mBonusGame.mGroundMarker.position.y - 0.5f)
			{
				if(mWin > 0)
				{
					mBonusGame.mGameGO.SendMessage("PlaySfx", "Drop-and-grow1");
				}
				else
				{
					mBonusGame.mGameGO.SendMessage("PlaySfx", "Drop-and-grow2");
				}
				GameObject effSp = (GameObject)TF_Loader.The.Load("CFXM_Splash");
				GameObject go = (GameObject)Instantiate(effSp);
				go.transform.position = mThrowPos ;
				Destroy(go, 2) ;
				// The seed is hidden and made kinematic, not destroyed, so it stays in the bonus
				// game's queue until Win and its OVER timer remove it.
				GetComponent<Renderer>().enabled = false ;
				GetComponent<Rigidbody>().isKinematic = true ;
				mState = BloomingSeedState.WATERDROP_SPLASH ;
				mTimer = 0.35f ;
			}
		}
		else if(mState == BloomingSeedState.WATERDROP_SPLASH)
		{
			if(mTimer >= 0)
			{
				mTimer -= Time.deltaTime ;
				if(mTimer < 0)
				{
					mState = BloomingSeedState.GROW_WAIT ;
					mTimer = 0 ;
				}
			}
		}
		else if(mState == BloomingSeedState.GROW)
		{
			if(mTimer >= 0)
			{
				mTimer -= Time.deltaTime ;
				if(mTimer < 0)
				{
					mTimer = 0 ;
					mBonusGame.Win(mWin) ;
					mState = BloomingSeedState.OVER ;
					mTimer = 0.5f ;
				}
			}
		}
		else if(mState == BloomingSeedState.OVER)
		{
			if(mTimer >= 0)
			{
				mTimer -= Time.deltaTime ;
				if(mTimer < 0)
				{
					Destroy(gameObject) ;
				}
			}
		}
	}
}
