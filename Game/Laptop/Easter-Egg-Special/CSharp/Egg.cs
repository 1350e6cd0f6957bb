/*
 * One pickable egg in the bonus. Init gives it a random tilt, and Play takes its award from
 * EasterMini and starts the crack animation and particles. Update then straightens the egg, shows
 * a value label above it and fades that label. mRotTime doubles as the trigger: zero means idle,
 * and any positive value runs the reveal.
 */
using UnityEngine;

public class Egg : MonoBehaviour
{
	int							mNdx;

	Vector3						mBaseRot;
	Vector3						mTargetRot;
	float						mRotTime;

	public GameObject			Anim;
	public GameObject			Effect;

	GameObject					mNGUIRoot;
	GameObject                  mCameraObj;

	UILabel						mLabel;
	UISprite					mSprite;

	/// <summary>
	/// 0 is idle, 1 fades the label in, and 2 fades it down to 0.4.
	/// </summary>
	int 						mFade = 0;
	float						mAlpha = 0;

	public bool					mWaiting;
	public int					mRewardValue;

	EasterMini					mEasterMini;

	void Update ()
	{
		// Example: Play sets mRotTime just above 0, and it rises at 2 per second to 1 (0.5 s of
		// rotation). It then rises at 1 per second to 1.3, so the label appears about 0.8 s after
		// the tap.
		if(mRotTime > 0)
		{
			if(mRotTime < 1)
			{
				mRotTime += Time.deltaTime * 2;

				if(mRotTime > 1)
				{
					mRotTime = 1;
				}
				YOnlyRotate();
			}
			else
			{
				mRotTime += Time.deltaTime;
				if(mRotTime >= 1.3f)
				{
					mRotTime = 0f;
					ShowReward();
					mFade = 1;
					GameObject atop = MyTools.FindObjectReq(gameObject, "egg_top004");
					if(atop != null)
					{
						GameObject go = transform.parent.gameObject;
						GameObject shadow = MyTools.AddChildPrefab(go, "Prefabs/FakeShadowMiniGame");
						Vector3 pos = atop.transform.position;
						pos.y -= 0.3f;
						shadow.transform.position = pos;
					}
				}
			}
		}

		if(mFade == 1)
		{
			// The large factor makes the label fully opaque on the first frame.
			mAlpha += Time.deltaTime * 3 * 999999.0f;
			if(mAlpha >= 1)
			{
				mAlpha = 1;
				mFade = 0;
			}

			SetAlpha(mAlpha);
		}
		else if(mFade == 2)
		{
			mAlpha -= Time.deltaTime * 3;
			if(mAlpha <= 0.4f)
			{
				mAlpha = 0.4f;
				mFade = 0;
			}

			SetAlpha(mAlpha);
		}
	}


	void SetAlpha(float aAlpha)
	{
		Color c = mSprite.color;
		c.a = aAlpha;
		mSprite.color = c;

		c = mLabel.color;
		c.a = aAlpha;
		mLabel.color = c;
	}
	
	public void Init(EasterMini aEasterMini, int aNdx, GameObject aCameraObj)
	{
		mNdx = aNdx;
		RandomRotate();
		mRotTime = 0;
		mRewardValue = 0;
		mEasterMini = aEasterMini;
		mCameraObj = aCameraObj;
		mAlpha = 0;
		mWaiting = true;
		mFade = 0;

	}
	
	void RandomRotate()
	{
		// Random tilt of ±20 degrees on x and z and ±90 degrees on y. The target keeps the y value
		// and zeroes x and z.
		mBaseRot.x = (0.5f - Random.value) * 40;
		mBaseRot.y = (0.5f - Random.value) * 180;
		mBaseRot.z = (0.5f - Random.value) * 40;
		mTargetRot.y = mBaseRot.y;
		mTargetRot.x = 0;
		mTargetRot.z = 0;
		
		transform.localEulerAngles = mBaseRot;
	}

	void YOnlyRotate()
	{
		Vector3 v = Vector3.Slerp(mBaseRot, mTargetRot, mRotTime);
		transform.localEulerAngles = v;
	}

	public static string GetRewardString(int aRewardValue)
	{
		string s = aRewardValue.ToString("#,#");
		return s;
	}

	void ShowReward()
	{
		GameObject label = MyTools.AddChildPrefab(mNGUIRoot, "Prefabs/CrystalLabel");
		
		Camera cam = mCameraObj.GetComponent<Camera>();
		Vector3 p = MyTools.WorldToNGUI(cam, transform.position, mNGUIRoot);
		
		float f = MyTools.GetUIScreenX(mNGUIRoot);
		// Scales the x coordinate by the screen width divided by the UI root width.
		float f2 = (float)UnityEngine.Screen.width / (float)f;
		p.x *= f2;
		
		p.y += 30;
		label.transform.localPosition = p;
		
		GameObject labelAmount = MyTools.FindObjectReq(label, "Label");
		mLabel = labelAmount.GetComponent<UILabel>();
		mLabel.text = GetRewardString(mRewardValue);
		mLabel.color = Color.white;
		
		GameObject bgx = MyTools.FindObjectReq(label, "Background");
		mSprite = bgx.GetComponent<UISprite>();
		mSprite.spriteName = BottomMiniGameGui.GetAwardColor(mEasterMini.mAward, mRewardValue);

		mEasterMini.mBottomMiniGameGui.SetLabel(-99, mRewardValue, "", Color.white, 0, 1, 0, mEasterMini.mAward);
		
		// The label background starts transparent until the fade in Update.
		Color c = mSprite.color;
		c.a = 0;
		mSprite.color = c;
	}
	
	public void Play(GameObject aNGUIRoot)
	{
		// A second tap on an opened egg does nothing, so each egg takes one award.
		if(mWaiting == true)
		{
			mWaiting = false;
			mRotTime = 0.000001f;
			Anim.GetComponent<Animation>().Play("Take 001");
			ParticleSystem p = Effect.GetComponent<ParticleSystem>();
			p.Play();
			mNGUIRoot = aNGUIRoot;
			mRewardValue = mEasterMini.GetAward();
			Sfx.PlaySfx("Egg" + Random.Range(1, 5));
		}
	}
	
	public void FadeOut()
	{
		mFade = 2;
	}
}
