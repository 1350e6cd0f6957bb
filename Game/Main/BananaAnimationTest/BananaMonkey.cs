/*
 * Moves a monkey from one mBananaBonusGameMan.mMonkeyPos point to the next, timed to the
 * banana_jump clip. Init must run first, because it caches the manager and turns frame counts into
 * seconds. Reset puts the monkey on point 0. Jump starts the jump, and Update drives it through
 * DoJump's phases. EndDownJump switches to a landing pose that loops random idle clips.
 */
using UnityEngine;

public class BananaMonkey : MonoBehaviour {
	public float monkeyEndPosY43;
	public float monkeyEndPosY169;
	public ParticleSystem particlePorzas;
	public ParticleSystem monkeyLeavesPuff;

	public GameObject GameManObj;
	BananaBonusGameMan mBananaBonusGameMan;

	enum State {
		Idle,
		Jumping,
		JumpDown
	}

	private static readonly int mAnimFrameCount = 96;
	private static readonly int mAnimStartFrameCount = 15;
	private static readonly int mAnimArriveFrameCount = 46;

	string[] mIdleDownName = new string[]{"slapGround","jumpInPlace"};
	int mActNdx;

	float mTime;
	float mDownJumpEndTime;
	State mState;

	int mJumpPhase;

	Vector3 mFromPos;
	Vector3 mTargetPos;
	
	float mFullTime;
	float mStartTime;
	float mArriveTime;

	public void Init() {
		mBananaBonusGameMan = GameManObj.GetComponent<BananaBonusGameMan>();
		mFullTime = gameObject.GetComponent<Animation>()["banana_jump"].length;
		// Frame-to-time conversion: a 3.2 s clip gives mStartTime 0.5 s (frame 15 of 96) and
		// mArriveTime about 1.53 s (46 frames).
		mStartTime = mFullTime * mAnimStartFrameCount / mAnimFrameCount;
		mArriveTime = mFullTime * mAnimArriveFrameCount / mAnimFrameCount;
	}

	public void Reset() {
		mActNdx = 0;
		gameObject.transform.position = mBananaBonusGameMan.mMonkeyPos[mActNdx].transform.position;
		gameObject.transform.localEulerAngles = new Vector3(0, -180, 0);
		gameObject.GetComponent<Animation>().Play("banana_idle");

		particlePorzas.gameObject.SetActive(false);
		
		mState = State.Idle;
		mTime = 0;
	}

	public void Jump() {
		// Ignored at the last point. mActNdx only advances once phase 2 ends, so calling it again
		// mid-jump restarts toward the same target.
		if(mActNdx >= mBananaBonusGameMan.mMonkeyPos.Length - 1) {
			return;
		}
		
		gameObject.GetComponent<Animation>().CrossFade("banana_jump");
		mState = State.Jumping;
		mTime = 0;
		mJumpPhase = 0;

		mFromPos = gameObject.transform.position;
		mTargetPos = mBananaBonusGameMan.mMonkeyPos[mActNdx + 1].transform.position;

	}

	public void EndDownJump() {
		particlePorzas.gameObject.SetActive(true);

		gameObject.transform.localEulerAngles = new Vector3(0, -162, 0);
		Vector3 vPrev = gameObject.transform.localPosition;
		vPrev.y = SetCameraSize.CalculateScreenNumber(monkeyEndPosY43, monkeyEndPosY169);
		gameObject.transform.localPosition = vPrev;
		gameObject.GetComponent<Animation>().Play("jumpFromUp");
		mDownJumpEndTime = GetComponent<Animation>()["jumpFromUp"].length;
		mTime = 0;
		mState = State.JumpDown;
	}

	void Update() {
		switch (mState) {
		case State.Idle:
			break;
		case State.Jumping:
			DoJump();
			break;
		case State.JumpDown:
			mTime += Time.deltaTime;
			if(mTime > mDownJumpEndTime
				|| GetComponent<Animation>().isPlaying == false) {
				// Random.Range with ints excludes the upper bound, so either idle name can be
				// picked. The new clip's length becomes the next switch time.
				string vName = mIdleDownName[Random.Range(0,mIdleDownName.Length)];

				gameObject.GetComponent<Animation>().CrossFade(vName, 0.1f);


				mDownJumpEndTime = GetComponent<Animation>()[vName].length;
				mTime = 0;
			}
			break;
		}
	}
	
	void DoJump()
	{
		mTime += Time.deltaTime;
		if(mJumpPhase == 0) {
			if(mTime >= mStartTime) {
				mJumpPhase++;
			}
		}else if(mJumpPhase == 1) {
			// Flight covers frames 15 to 50 (96 - 46), and vP runs from 0 to 1 across it. The sine
			// arc peaks at vP 0.5, rising 15% of the horizontal distance.
			if(mTime < mFullTime - mArriveTime) {
				float vP = (mTime - mStartTime) / (mFullTime - mStartTime - mArriveTime);
				Vector3 vPos = mFromPos + (mTargetPos - mFromPos) * vP;
				vPos.y += Mathf.Sin(vP * 3.1415927f) * Mathf.Abs(mTargetPos.x - mFromPos.x) * 0.15f;
				gameObject.transform.position = vPos;
			}else {
				// Snaps to the exact target, because the last frame's vP stops short of 1. The
				// monkey then waits until the clip ends.
				mJumpPhase++;
				gameObject.transform.position = mTargetPos;
				monkeyLeavesPuff.Play();
			}
		}else if(mJumpPhase == 2) {
			if(mTime >= mFullTime) {
				gameObject.GetComponent<Animation>().CrossFade("banana_idle", 0.1f);
				mState = State.Idle;
				mActNdx++;
			}
		}
	}
}
