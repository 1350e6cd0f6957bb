/*
 * Moves the main camera and the game space to target poses when free spins begin, and back
 * afterwards. Start records both objects' local poses, so it must run before any move. Every move
 * adds a new TargetMov component to the object and passes it the target pose, curve, duration and
 * delay.
 */
using UnityEngine;

public class DragonFreeSpin : MonoBehaviour 
{
	public static DragonFreeSpin mInstance;
	// CAMERA
	// Target
	public GameObject mCameraTarget;
	public AnimationCurve mCameraCurve;
	public float mCamTimeStart = 2.0f;
	public float mCamDelayStart = 0.0f;
	public float mCamTimeEnd = 2.0f; // 2.0
	public float mCamDelayEnd = 0.0f;

	// GAMESPACE
	// Target
	public GameObject mGameSpace;
	public GameObject mGameSpaceTarget;
	public AnimationCurve mGameSpaceCurve;
	public float mGameTimeStart = 2.0f;
	public float mGameDelayStart = 0.3f;
	public float mGameTimeEnd = 2.0f; // 2.0
	public float mGameDelayEnd = 0.3f;

	// BACKUP
	public Vector3 goStartCameraPos;
	public Quaternion goStartCameraRot;

	public Vector3 goStartGameSpacePos;
	public Quaternion goStartGameSpaceRot;

    void OnDestroy() 
	{
		mInstance = null;
	}

	void Start() 
	{
		mInstance = this;

		goStartCameraPos = DGame.GetMyMainCamera().gameObject.transform.localPosition;
		goStartCameraRot = DGame.GetMyMainCamera().gameObject.transform.localRotation;

		goStartGameSpacePos = mGameSpace.gameObject.transform.localPosition;
		goStartGameSpaceRot = mGameSpace.gameObject.transform.localRotation;
	}

	public void FreeSpinStart() 
	{
		Vector3 tVecPos;
        Quaternion tQuatRot;

		// Without a target object, the destination is the recorded start pose raised 100 units on
		// local y, with the start rotation kept.
		if(mCameraTarget != null)
		{
			tVecPos = mCameraTarget.transform.localPosition;
			tQuatRot = mCameraTarget.transform.localRotation;
		}
		else
		{
			tVecPos = goStartCameraPos;
			tVecPos.y += 100;
			tQuatRot = goStartCameraRot;
		}

		// Move:
		TargetMov tScript = DGame.GetMyMainCamera().gameObject.AddComponent<TargetMov>();
		tScript.MoveToTargetInit(tVecPos, tQuatRot, mCameraCurve, mCamTimeStart, mCamDelayStart);

		if(mGameSpaceTarget != null)
		{
			tVecPos = mGameSpaceTarget.transform.localPosition;
			tQuatRot = mGameSpaceTarget.transform.localRotation;
		}
		else
		{
			tVecPos = goStartGameSpacePos;
			tVecPos.y += 100;
			tQuatRot = goStartGameSpaceRot;
		}

		TargetMov tScript2 = mGameSpace.gameObject.AddComponent<TargetMov>();
		tScript2.MoveToTargetInit(tVecPos, tQuatRot, mGameSpaceCurve, mGameTimeStart, mGameDelayStart);
	}

	/// <summary>
	/// With isWithoutBonusGame set, both the camera and the game space return to their recorded
	/// poses over a fixed 4 s. Otherwise only the camera returns, using mCamTimeEnd, and the game
	/// space is left where it is.
	/// </summary>
	public void FreeSpinEnd(bool isWithoutBonusGame = false) 
	{
		if (isWithoutBonusGame) 
		{
			TargetMov tScript1 = DGame.GetMyMainCamera().gameObject.AddComponent<TargetMov>();
			tScript1.MoveToTargetInit(this.goStartCameraPos, this.goStartCameraRot, mCameraCurve, 4.0f, mCamDelayEnd);

			TargetMov tScript2 = mGameSpace.gameObject.AddComponent<TargetMov>();
			tScript2.MoveToTargetInit(this.goStartGameSpacePos, this.goStartGameSpaceRot, mGameSpaceCurve, 4.0f, mGameDelayEnd);
		} else
		{
			TargetMov tScript = DGame.GetMyMainCamera().gameObject.AddComponent<TargetMov>();
			tScript.MoveToTargetInit(goStartCameraPos, goStartCameraRot, mCameraCurve, mCamTimeEnd, mCamDelayEnd);
		}
	}
}
