using UnityEngine;
using System.Collections;

public class CameraAnimation : MonoBehaviour
{
	public enum MyStates
	{
		Home, Down, Up, Move, Target
	}
	
	
	public static CameraAnimation mInstance = null;

	private GameObject mCamera;
	private  MyStates		mCameraState;
	public AnimationCurve mCurve;
	
	public GameObject mGameSpace;
	public GameObject mCanvasPrefab;
	public GameObject[] mTiles;
	
	public GameObject mCamSpaceDown;
	public GameObject mCamSpaceUp;
	public GameObject mCamSpaceHome;
	private bool mIsGameSpaceDown = false;
	
	public GameObject mBackgrounds;
	/// <summary>
	/// Update works only on values 1 and 2 and sets 0 when a blend completes.
	/// </summary>
	private int 		mSetBlend;		// 0 - no, 1 - Blend in, 2 - blend out
	private float 		mBlendValue;
	private string		mOriginShaderName;
	private string		mNewShaderName;
	private string		mShaderChangeParameterName;
	
	public GameObject mMonkeyOnTree;
	public static bool mIsMonkeysNeedsDisappear;
	
	private GameObject			mTarget;
	
	// Moving down with the camera and the first tier of slots
    private IEnumerator MoveDown()
    {
		mCameraState  = MyStates.Down;
        // Tween move for main camera
        iTween.MoveTo(mCamera, iTween.Hash("y", mCamSpaceDown.transform.localPosition.y, "time", 1.6f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
		// The game space starts dropping 0.5 s into the 1.6 s camera move, so the two motions
		// overlap.
		yield return new WaitForSeconds(0.5f);
		
		if (mIsGameSpaceDown == true)
		{
			iTween.MoveTo(mGameSpace, iTween.Hash("y", mGameSpace.transform.localPosition.y - 10f, "time", 2.2f, "easetype", iTween.EaseType.easeOutBounce, "islocal", true));
			yield return new WaitForSeconds(1.0f);
			// The stretch multiplies scale and position y by 1.3 and the later call divides the
			// values it reads then, so a y scale of 1.0 goes to 1.3 and back to 1.0.
			iTween.ScaleTo(mCanvasPrefab, iTween.Hash("y", mCanvasPrefab.transform.localScale.y * 1.3f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
			iTween.MoveTo(mCanvasPrefab, iTween.Hash("y", mCanvasPrefab.transform.localPosition.y * 1.3f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
			yield return new WaitForSeconds(0.5f);
			iTween.ScaleTo(mCanvasPrefab, iTween.Hash("y", mCanvasPrefab.transform.localScale.y / 1.3f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
			iTween.MoveTo(mCanvasPrefab, iTween.Hash("y", mCanvasPrefab.transform.localPosition.y / 1.3f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce, "islocal", true));
		}
    }

	// Moves camera back to Target (Mixers - first tier of slots)
    private IEnumerator MoveHome()
    {
		mCameraState  = MyStates.Home;
		iTween.MoveTo(mCamera, iTween.Hash("y", mCamSpaceHome.transform.localPosition.y, "time", 1.1f, "easetype", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds(0.1f);
		iTween.MoveTo(mGameSpace, iTween.Hash("y", mCamSpaceHome.transform.localPosition.y - 1.3f, "time", 1.0f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
		// The spin button is turned back on about 0.95 s after the move starts, after the 1.0 s
		// game-space tween has mostly run.
		yield return new WaitForSeconds(0.85f);
		DGame.SetIgnoreSpinButton(false);
		yield return new WaitForSeconds(0.1f);
		mInstance.mMonkeyOnTree.SetActive(false);
    }

	// Move camera up to the second tier of slots
    private IEnumerator MoveUp()
    {
		mCameraState  = MyStates.Up;
		StartMonkey();
		iTween.MoveTo(mCamera, iTween.Hash("y", mCamSpaceUp.transform.localPosition.y, "time", 1.1f, "easetype", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds(0.1f);
		iTween.MoveTo(mGameSpace, iTween.Hash("y", mCamSpaceUp.transform.localPosition.y - 1.3f, "time", 1.0f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
    }
	
	public void StartMonkey()
	{
		mIsMonkeysNeedsDisappear = false;
		StartCoroutine(MonkeyJumpManager());
		StartCoroutine(MonkeySwingManager());
	}
	
    /// <summary>
    /// The coroutine starts itself again every 4.5 to 7.5 s until mIsMonkeysNeedsDisappear is set
    /// true.
    /// </summary>
    private IEnumerator MonkeyJumpManager()
    {
		yield return new WaitForSeconds(Random.Range (4.5f, 7.5f));
		if (mIsMonkeysNeedsDisappear == false)
        {
			MonkeyJumpAnimation.monkeyJumpCreate(this.gameObject, 1);		// Mixers, second tier
			StartCoroutine(MonkeyJumpManager());
		}
    }
    private IEnumerator MonkeySwingManager()
    {
		// Unlike the jump loop, a swing is spawned before the first wait.
		MonkeySwingAnimation.monkeySwingCreate(this.gameObject);
		yield return new WaitForSeconds(Random.Range (4.5f, 7.5f));
		if (mIsMonkeysNeedsDisappear == false)
		{
			StartCoroutine(MonkeySwingManager());
		}
    }
	
	// Flexible camera move to Target
    private IEnumerator MoveTarget(GameObject aTarget, AnimationCurve animCurve, float aTimeEnd)
    {
		mTarget      	=	aTarget;
		mCameraState  = MyStates.Move;
		Vector3 startPos = mCamera.transform.localPosition;
		Quaternion startRot = mCamera.transform.localRotation;
		float timeEnd = aTimeEnd;

		float timeStart = 0f;
		// aTimeEnd must be above zero. Progress goes up by deltaTime / aTimeEnd per step, so 1.0 s
		// at a 0.02 s fixed step takes about 50 steps.
		float rate = 1f/timeEnd;
		
		for ( ; timeStart < 1f; )
		{
            timeStart += Time.deltaTime * rate;
			// Lerp and Slerp clamp this value to 0..1, so a curve that overshoots is cut off at
			// the target.
			float i = animCurve.Evaluate(timeStart);

            // perform lerp from start to target positions
            mCamera.transform.localPosition = Vector3.Lerp(startPos, mTarget.transform.localPosition, i);
			mCamera.transform.localRotation = Quaternion.Slerp(startRot, mTarget.transform.localRotation, i);

            // we are done with physics timestep, return until we are called again
            yield return new WaitForFixedUpdate();
		}
		
		// Hard-set where it should be when finished
		mCamera.transform.localPosition = mTarget.transform.localPosition;
		mCamera.transform.eulerAngles = mTarget.transform.eulerAngles;
		yield return new WaitForSeconds(0.5f);
	}

    private void OnDestroy()
	{
        mInstance		    =	null;
    }
	
	private void Update()
	{
		if (mSetBlend == 1)
		{
			// Moves 2.2·deltaTime of the remaining gap each frame, so at 60 fps about 3.7 % per
			// frame; Lerp never reaches 0.6 exactly, hence the snap at 0.59.
			mBlendValue = Mathf.Lerp(mBlendValue, 0.6f, 2.2f*Time.deltaTime);
			mBackgrounds.GetComponent<Renderer>().material.SetFloat(mShaderChangeParameterName, mBlendValue);
			if (mBlendValue > 0.59f)
			{
				mBackgrounds.GetComponent<Renderer>().material.SetFloat(mShaderChangeParameterName, 0.6f);
				mSetBlend = 0;
			}
		}
		else if (mSetBlend == 2)
		{
			// Same approach toward 0, snapping once below 0.01.
			mBlendValue = Mathf.Lerp(mBlendValue, 0.0f, 2.2f*Time.deltaTime);
			mBackgrounds.GetComponent<Renderer>().material.SetFloat(mShaderChangeParameterName, mBlendValue);
			if (mBlendValue < 0.01f)
			{
				mBackgrounds.GetComponent<Renderer>().material.SetFloat(mShaderChangeParameterName, 0.0f);
				mSetBlend = 0;
			}
		}
	}
	
    // Use this for initialization
    void Start ()
    {
        mInstance     =  this;
        mCamera     =       DGame.GetMyMainCamera().gameObject;
		if (mBackgrounds != null)
		{
			mOriginShaderName 	= 	mInstance.mBackgrounds.GetComponent<Renderer>().material.shader.name;	// Original shader name
		}
		mSetBlend = 0;
		// The background counts as blendable only while its shader has this name; cameraMoveHome
		// checks it before blending out.
		mNewShaderName = "Transparent/Diffuse CrossFade";
		mShaderChangeParameterName = "_MulVal";
		if (mMonkeyOnTree != null)
		{
			mMonkeyOnTree.SetActive(false);
		}
		mIsMonkeysNeedsDisappear = false;
		mCameraState = MyStates.Home;
    }

	// Camera starting to move down
	public static void cameraMoveDown(bool aIsGameSpace = false) 
	{
		mInstance.mIsGameSpaceDown = aIsGameSpace;
		mInstance.StartCoroutine(mInstance.MoveDown());
	}
	
	// Enable Idle spin button, camera starting to move home
	// From the 2nd tier to the first tier of slots (Idle/initial view) by pressing the switch button
	public static void cameraMoveHome(bool aIsGameSpace = false) 
	{
		mInstance.StartCoroutine(mInstance.MoveHome());
		if (mInstance.mBackgrounds.GetComponent<Renderer>().material.shader.name == mInstance.mNewShaderName)
		{
			mInstance.mSetBlend = 2; 	// Blend out
			mInstance.mBlendValue	= 	mInstance.mBackgrounds.GetComponent<Renderer>().material.GetFloat(mInstance.mShaderChangeParameterName);
		}
	}
	
	// Camera starting to move up
	// From the first tier (Idle/initial view) to the 2nd tier of slots by pressing the switch button
	public static void cameraMoveUp(bool aIsGameSpace = false) 
	{
		mInstance.StartCoroutine(mInstance.MoveUp());
		mInstance.mMonkeyOnTree.SetActive(true);
		mInstance.mSetBlend = 1; 	// Blend in
		mInstance.mBlendValue	= 	mInstance.mBackgrounds.GetComponent<Renderer>().material.GetFloat(mInstance.mShaderChangeParameterName);
	}

	// Flexible camera move to Target
	// Here we give target (Where camera should move), time of camera movement and animation curve for camera movement
	public static void cameraMoveToTarget(GameObject aTarget, float aTimeEnd = 1.0f, AnimationCurve animCurv = null) 
	{
		if (animCurv == null)
		{
			animCurv = mInstance.mCurve;
		}
		mInstance.StartCoroutine(mInstance.MoveTarget(aTarget, animCurv, aTimeEnd));
	}
	
	/// <summary>
	/// During MoveTarget the state is Move, so this and IsCameraDown both return false.
	/// </summary>
	public static bool IsCameraUp()
	{
		if (mInstance.mCameraState == MyStates.Up)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	public static bool IsCameraDown()
	{
		if (mInstance.mCameraState == MyStates.Down)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	public static void GoldShowerStart()
	{
		GameObject obj = MyTools.AddChildPrefab(mInstance.gameObject, "GoldenShower2", -1, true);
		// Unknown game ids fall through to the last, default position.
		if (DGame.mGameID == "amazonia")
		{
			obj.transform.localPosition = new Vector3(0, 1.36f, 4.82f);		// Caused by X5 mulitiplier
		}
		else if (DGame.mGameID == "cats")
		{
			obj.transform.localPosition = new Vector3(0, 1.28f, 3.22f);
		}
		else if (DGame.mGameID == "neon")
		{
			obj.transform.localPosition = new Vector3(0, 1.28f, 5.12f);		// Caused by X5 mulitiplier
		}
		else if (DGame.mGameID == "treasure")
		{
			obj.transform.localPosition = new Vector3(0, 1.22f, 2f);
		}
		else
		{
			obj.transform.localPosition = new Vector3(0, 1.22f, 4.82f);
		}
		mInstance.StartCoroutine(mInstance.GoldShowerStop(obj));
	}
	
	private IEnumerator GoldShowerStop(GameObject go)
	{
		// Emission stops after 5 s; the extra 3 s lets the emitted particles finish before the
		// object is destroyed.
		yield return new WaitForSeconds(5f);		// Number of seconds that shower brings gold
		go.GetComponent<ParticleSystem>().Stop();
		yield return new WaitForSeconds(3f);
		Destroy(go);
		if (BottomGui.mInstance != null)
		{
			BottomGui.mInstance.AfterProgressiveJackpotCheckAutoSpin();
		}
	}
}
