/*
 * Draws one slot-machine pay line in one of two modes, chosen by mOnlyTrail. In the segment mode,
 * Init builds two tinted material copies, collects the line's segment renderers and spawns an
 * index badge and a win badge. ShowSegments then marks the winning segments, and Update fades them
 * in or pulses them. In the trail mode, Init precomputes a smoothed path across the reels, and
 * ShowSegments spawns a trail object. Update then moves that trail along the path and reports each
 * reel it passes to DGame.mInstance. Hide, Pulse and SetPosRoomy switch visibility, blinking and
 * layout between spins.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PayLine : MonoBehaviour
{
	/// <summary>
	/// Alpha shared by every pay line; while a line is pulsing, Update copies it into that line's
	/// material each frame.
	/// </summary>
	static public float mPulseAlpha = 1.0f;

	/// <summary>
	/// When set, ShowSegments leaves segments disabled and transparent, and Update reveals them as
	/// the GOPathMover advances.
	/// </summary>
	public bool mEffectSyle = false;
	public int mActivatedByEffect = 0;
	/// <summary>
	/// First segment index that Update may reveal; ShowSegments sets it to 0, or to the winning
	/// count when the effect needs no line.
	/// </summary>
	int mEffectLineFromWich;
	bool mEffectFirst;

	public int mNdx;
	public Color mColor;
	public Color mFadeColor;

	// bg specificka podoba jen trail render
	public bool mOnlyTrail = false;

	/// <summary>
	/// Path-mover X progress at which segments 0 to 4 appear; for example, progress 0.65 reveals
	/// segments 0, 1 and 2.
	/// </summary>
	static readonly float[] mSegmentProgress = new float[5]{
		0.001f,	// prvni vsak
		0.40f,	// stred
		0.60f,
		0.80f,
		0.99f
	};

	/// <summary>
	/// Alpha of the tinted material read in Init; Pulse restores it when pulsing stops.
	/// </summary>
	float mBaseAlpha;
	List<Renderer> mSegments;
	Material mMaterial;
	Material mFadeMaterial;
	/// <summary>
	/// Guards Hide so that repeated hide or show calls do nothing.
	/// </summary>
	bool mHidden;
	GameObject mIndex;
	GameObject mWin;
	UILabel mWinLabel;
	bool mPulse;
	bool mHidePulse;
	/// <summary>
	/// Compact and roomy local positions; roomy is compact plus the offset passed to Init.
	/// </summary>
	public Vector3 mPosCompact;
	public Vector3 mPosRoomy;
	int mLine;
	public GameObject mGoPathPayLineEffect;

	/// <summary>
	/// Smoothed world path for the trail; it is built once in Init.
	/// </summary>
	Vector3[] mTrailTargets;
	GameObject mTrail;
	/// <summary>
	/// Number of winning reels for the current trail; the trail head stops emitting once it passes
	/// that many reel centers.
	/// </summary>
	int mWinNum;

	public string mTrailPrefabName;
	GameObject mTrailRoot;
	/// <summary>
	/// -1 means no trail is moving; otherwise it indexes the next point in mTrailTargets.
	/// </summary>
	int mTrailTargetIndex = -1;
	int mTrailSegmentIndex = -1;
	public float mPaylineTrailSpeed = 1.0f;

	/// <summary>
	/// Must run before any other call, because it sets up the materials, segments and badges that
	/// the other methods use. The trail variant uses the parent object as the trail root and ends
	/// early, so it creates no index or win badge.
	/// </summary>
	public void Init (GameObject aRoot, Vector3 aPosRoomy, int aLine)
	{
		if (mOnlyTrail)
		{
			mWinNum = 0;
			mTrailRoot = gameObject.transform.parent.gameObject;
			GenerateTrailTargets();
			StopTrail(true);
		} else {
			Material mat = null;

			if (DGame.mGameID=="amazonia") {
				mat = MyTools.GetResource("AmazoniaPayLineMaterial", typeof(Material)) as Material;
			} else if (DGame.mGameID=="cats") {
				mat = MyTools.GetResource("CatsPayLineMaterial", typeof(Material)) as Material;
			} else if (DGame.mGameID=="neon") {
				mat = MyTools.GetResource("NeonPayLineMaterial", typeof(Material)) as Material;
			} else if (DGame.mGameID=="treasure") {
				mat = MyTools.GetResource("TreasurePayLineMaterial", typeof(Material)) as Material;
			} else if (DGame.mGameID=="pastryking") {
				mat = MyTools.GetResource("PastryKingPayLineMaterial", typeof(Material)) as Material;
			} else if (DGame.mGameID=="coctail") {
				mat = MyTools.GetResource("CocktailPayLineMaterial", typeof(Material)) as Material;
			} else if (DGame.mGameID=="garden") {
				mat = MyTools.GetResource("GardenPayLineMaterial", typeof(Material)) as Material;
			} else if (DGame.mGameID=="easter") {
				mat = MyTools.GetResource("EasterPayLineMaterial", typeof(Material)) as Material;
			} else if (DGame.mGameID=="dragon") {
				mat = MyTools.GetResource("DragonrPayLineMaterial", typeof(Material)) as Material;
			} else if (DGame.mGameID=="irish") {
				mat = MyTools.GetResource("IrishPayLineMaterial", typeof(Material)) as Material;
			} else if (DGame.mGameID=="hansel") {
				mat = MyTools.GetResource("HanselPayLineMaterial", typeof(Material)) as Material;
			} else {
				// default amazonia
				mat = MyTools.GetResource("AmazoniaPayLineMaterial", typeof(Material)) as Material;
			}
			
			// Two separate copies are made, so that tinting the winning segments or the faded
			// segments changes neither the asset nor each other.
			mMaterial = Instantiate(mat) as Material;
			mMaterial.shader = Shader.Find ("Particles/Alpha Blended");
			if (DGame.mGameID=="neon") {
				// nepouzivam
			} else {
				mMaterial.renderQueue = 3001;
			}
			mColor = mMaterial.GetColor ("_TintColor");
			mFadeColor = mColor;

			mMaterial.color = mColor;
			// Kept for Pulse, which resets the alpha to this value.
			mBaseAlpha = mMaterial.color.a;

			mFadeMaterial = Instantiate(mat) as Material;
			if (DGame.mGameID=="neon") {
				// nemenim
			} else {
				mFadeMaterial.renderQueue = 3001;
			}
			mFadeMaterial.color = mFadeColor;
		}

		mLine = aLine;
		mSegments = new List<Renderer>();
		// Dragon lines use their own renderer as the single segment; other games use every direct
		// child that has a Renderer, in hierarchy order.
		if (DGame.mGameID=="dragon") {
			mSegments.Add (gameObject.GetComponent<Renderer>());
		} else {
			foreach (Transform child in gameObject.transform)
			{
			   if (child.gameObject.GetComponent<Renderer>())
			   {
				  mSegments.Add (child.gameObject.GetComponent<Renderer>());
			   }
			}
		}

		mHidden = false;
		mPulse = false;

		mPosCompact = gameObject.transform.localPosition;
		mPosRoomy = mPosCompact + aPosRoomy;

		if (mOnlyTrail)
			return;

		// The badge shows mNdx, which other code treats as 1-based, because it reads the pay line
		// table at mNdx-1.
		mIndex = MyTools.AddChildPrefab (aRoot, "Prefabs/PayLineIndexPrefab", -1, true);
		GameObject lLabelGo = MyTools.FindObjectReq (mIndex, "Label");
		MyTools.SetLabel (lLabelGo, "" + mNdx);

		GameObject lSpriteGo = MyTools.FindObjectReq (mIndex, "Sprite");
		// Per-game badge tint; for unlisted game ids the prefab's own color stays.
		if (DGame.mGameID=="amazonia") {
			lSpriteGo.GetComponent<UISprite>().color = new Color (0.0f/255.0f, 79.0f/255.0f, 30.0f/255.0f);
		} else if (DGame.mGameID=="cats") {
			lSpriteGo.GetComponent<UISprite>().color = new Color (36.0f/255.0f, 6.0f/255.0f, 0.0f/255.0f);
		} else if (DGame.mGameID=="neon") {
			lSpriteGo.GetComponent<UISprite>().color = new Color (67.0f/255.0f, 44.0f/255.0f, 109.0f/255.0f);
		} else if (DGame.mGameID=="treasure") {
			lSpriteGo.GetComponent<UISprite>().color = new Color (36.0f/255.0f, 18.0f/255.0f, 6.0f/255.0f);
		} else if (DGame.mGameID=="pastryking") {
			lSpriteGo.GetComponent<UISprite>().color = new Color (67.0f/255.0f, 44.0f/255.0f, 109.0f/255.0f);
		} else if (DGame.mGameID=="coctail") {
			lSpriteGo.GetComponent<UISprite>().color = new Color (84.0f/255.0f, 12.0f/255.0f, 0.0f/255.0f);
		} else if (DGame.mGameID=="garden") {
			lSpriteGo.GetComponent<UISprite>().color = new Color (0.0f/255.0f, 79.0f/255.0f, 30.0f/255.0f);
		} else if (DGame.mGameID=="easter") {
			lSpriteGo.GetComponent<UISprite>().color = new Color (142.0f/255.0f, 38.0f/255.0f, 197.0f/255.0f);
		} else if (DGame.mGameID=="dragon") {
			lSpriteGo.GetComponent<UISprite>().color = new Color (122.0f/255.0f, 2.0f/255.0f, 24.0f/255.0f);
		} else if (DGame.mGameID=="irish") {
			lSpriteGo.GetComponent<UISprite>().color = new Color (0.0f/255.0f, 79.0f/255.0f, 30.0f/255.0f);
		} else if (DGame.mGameID=="hansel") {
			lSpriteGo.GetComponent<UISprite>().color = new Color (0.0f/255.0f, 115.0f/255.0f, 172.0f/255.0f);
		}

		mWin = MyTools.AddChildPrefab (aRoot, "Prefabs/PayLineWinPrefab", -1, true);
		lLabelGo = MyTools.FindObjectReq (mWin, "Label");
		mWinLabel = lLabelGo.GetComponent<UILabel>();

		lSpriteGo = MyTools.FindObjectReq (mWin, "Sprite");
		if (DGame.mGameID=="amazonia") {
			lSpriteGo.GetComponent<UISprite>().color = new Color (0.0f/255.0f, 79.0f/255.0f, 30.0f/255.0f);
		} else if (DGame.mGameID=="cats") {
			lSpriteGo.GetComponent<UISprite>().color = new Color (36.0f/255.0f, 6.0f/255.0f, 0.0f/255.0f);
		} else if (DGame.mGameID=="neon") {
			lSpriteGo.GetComponent<UISprite>().color = new Color (67.0f/255.0f, 44.0f/255.0f, 109.0f/255.0f);
		} else if (DGame.mGameID=="treasure") {
			lSpriteGo.GetComponent<UISprite>().color = new Color (36.0f/255.0f, 18.0f/255.0f, 6.0f/255.0f);
		} else if (DGame.mGameID=="pastryking") {
			lSpriteGo.GetComponent<UISprite>().color = new Color (67.0f/255.0f, 44.0f/255.0f, 109.0f/255.0f);
		} else if (DGame.mGameID=="coctail") {
			lSpriteGo.GetComponent<UISprite>().color = new Color (84.0f/255.0f, 12.0f/255.0f, 0.0f/255.0f);
		} else if (DGame.mGameID=="garden") {
			lSpriteGo.GetComponent<UISprite>().color = new Color (0.0f/255.0f, 79.0f/255.0f, 30.0f/255.0f);
		} else if (DGame.mGameID=="easter") {
			lSpriteGo.GetComponent<UISprite>().color = new Color (142.0f/255.0f, 38.0f/255.0f, 197.0f/255.0f);
		} else if (DGame.mGameID=="dragon") {
			lSpriteGo.GetComponent<UISprite>().color = new Color (122.0f/255.0f, 2.0f/255.0f, 24.0f/255.0f);
		} else if (DGame.mGameID=="irish") {
			lSpriteGo.GetComponent<UISprite>().color = new Color (0.0f/255.0f, 79.0f/255.0f, 30.0f/255.0f);
		} else if (DGame.mGameID=="hansel") {
			lSpriteGo.GetComponent<UISprite>().color = new Color (0.0f/255.0f, 115.0f/255.0f, 172.0f/255.0f);
		}

		// The badges are placed from this object's world position, so this step comes after the
		// position fields are set.
		SetLabels();
	}


	void Update ()
	{
		if (mOnlyTrail)
		{
			HandleTrail();
		} else {
			// Progressive reveal: each frame, every segment whose threshold has been passed is
			// first enabled, then its alpha rises by 9.5 per second, so a fade from 0 to 1 takes
			// about 0.1 s.
			if (mEffectSyle && !mEffectFirst) {
				GOPathMover lMover = gameObject.GetComponent<GOPathMover>();
				if (lMover) {
					float lProgress = lMover.GetXProgress();
					for (int i=mEffectLineFromWich; i<5; i++) {
						if (lProgress >= mSegmentProgress[i]) {
							if (mSegments[i].enabled) {
								Color lCol = mSegments[i].material.color;
								if (lCol.a < 1.0f) {
									lCol.a += Time.deltaTime*9.5f;
									if (lCol.a > 1.0f)
										lCol.a = 1.0f;
									mSegments[i].material.color = lCol;
								}
							} else {
								mSegments[i].enabled = true;
							}
						}
					}
				}
			} 
			
			// A hidden pulse keeps the alpha at 0, as set in Pulse, instead of following the
			// shared alpha.
			if (mPulse) {
				if (!mHidePulse)
					mColor.a = mPulseAlpha;
				mMaterial.color = mColor;
			}
		}
	}

	/// <summary>
	/// aSegments is the count of winning segments, counted from the left, and aWin is the amount to
	/// display. aEffectFirst shows every segment at once and turns the path effect off, so Update's
	/// reveal is skipped.
	/// </summary>
	public void ShowSegments (int aSegments, int aWin, bool aEffectNeedLine = true, bool aEffectFirst = false)
	{
		if (mOnlyTrail)
		{
			mWinNum = aSegments;
			StartTrail();
		} else {
			mEffectLineFromWich = 0;
			if (!aEffectNeedLine) {
				mEffectLineFromWich = aSegments;
			}
			mEffectFirst = aEffectFirst;

			// The win badge is shown only for a positive win, and only when the line is coming
			// back from hidden.
			Hide (false, aWin>0);
			if (mGoPathPayLineEffect != null) {
				if (aEffectFirst) {
					mGoPathPayLineEffect.SetActive (false);
				} else {
					mGoPathPayLineEffect.SetActive (true);
				}
			}
			if (aWin>0)
				mWinLabel.text = "" + aWin;

			// The first aSegments segments get the full-tint material and the rest get the fade
			// material; for example, with 3 of 5 segments, indices 0 to 2 use mMaterial.
			for (int i=0; i<mSegments.Count; i++) {
				if (i < aSegments) {
					mSegments[i].material = mMaterial;
				} else {
					mSegments[i].material = mFadeMaterial;
				}

				// In effect style each segment starts disabled with alpha 0, so that Update can
				// fade it in later.
				if (mEffectSyle) {
					if (mActivatedByEffect > 0) {
						mActivatedByEffect = 0;
					}
					mSegments[i].enabled = false;
					Color lCol = mSegments[i].material.color;
					lCol.a = 0.0f;
					mSegments[i].material.color = lCol;
				} 

				if (aEffectFirst) {
					mSegments[i].enabled = true;
				}

				// Dragon segments stay off unless aEffectFirst.
				if (DGame.mGameID=="dragon" && !aEffectFirst) {
					mSegments[i].enabled = false;
				}
			}
		}
	}

	/// <summary>
	/// aWin matters only when showing; it decides whether the win badge comes back.
	/// </summary>
	public void Hide (bool aHide, bool aWin)
	{
		if (aHide)
		{
			if (!mHidden)
			{
				if (mOnlyTrail)
				{
					StopTrail(true);
				} else {
					gameObject.SetActive (false);
					mIndex.SetActive (false);
					mWin.SetActive (false);
					Pulse (false);
				}
				mHidden = true;
			}
		} else {
			if (mHidden)
			{
				if (mOnlyTrail)
				{
					Debug.LogError ("Hide!!!!!!!");
				}  else {
					gameObject.SetActive (true);
					// kvuli effektu kdy se payliney blikaji rychle
					if (PayLineMan.mIndexHiddenTime <= 0)
					   mIndex.SetActive (true);
					if (aWin)
					   mWin.SetActive (true);
				}
				mHidden = false;
			}
		}
	}

	/// <summary>
	/// Ignored while the line is hidden, so that a hidden line cannot show its index.
	/// </summary>
	public void HideIndex (bool aHide)
	{
		if (!mHidden)
		{
			mIndex.SetActive (!aHide);
		}
	}

	public void Pulse (bool aOnOff, bool aHidePulse=false)
	{
		if (!mOnlyTrail) {
			mHidePulse = aHidePulse;
			
			mPulse = aOnOff;
			
			// Every call first resets the alpha to its base value; a hidden pulse then starts at
			// 0, and Update keeps it there.
			mColor.a = mBaseAlpha;
			if (mPulse && mHidePulse) {
				mColor.a = 0.0f;
			}
			mMaterial.color = mColor;
		}
	}

	/// <summary>
	/// Converts world positions to NGUI local coordinates, then applies per-game X offsets. Odd
	/// line numbers shift the index badge 12 units left, so badges on adjacent lines are staggered.
	/// </summary>
	void SetLabels ()
	{
		if (!mOnlyTrail) {
			float lZ = 0.30f;
			Vector3 lPos = MyTools.WorldToNGUI (DGame.GetMyMainCamera(), transform.position, mIndex.gameObject, true, 0.93f);
			if (DGame.mGameID=="cats") {
				lPos.x += 20.0f;
			} else if (DGame.mGameID=="treasure") {
				lPos.x += 35.0f;
			} else if (DGame.mGameID=="dragon") {
				lPos.x += 45.0f;
			}

			if ((mLine&1)!=0) {
				lPos.x -= 12.0f;
			}
			mIndex.transform.localPosition = lPos;

			GameObject lHook = MyTools.FindObjectReq (gameObject, "Right");
			if (lHook != null) {
				// The win badge is anchored to the "Right" child, moved 0.30 world units left.
				lPos = MyTools.WorldToNGUI (DGame.GetMyMainCamera(), lHook.transform.position - new Vector3(lZ, 0.0f, 0.0f), mWin.gameObject, true, 1.0f);
			}
			if (DGame.mGameID=="amazonia") {
				lPos.x = lPos.x - 30.0f;
			} else if (DGame.mGameID=="cats") {
				lPos.x = lPos.x - 42.0f;
			} else if (DGame.mGameID=="neon") {
				lPos.x = lPos.x + 10.0f;
			} else if (DGame.mGameID=="treasure") {
				lPos.x = lPos.x + 37.0f;
			} else if (DGame.mGameID=="pastryking") {
				lPos.x = lPos.x - 65.0f;
			} else if (DGame.mGameID=="coctail") {
				lPos.x = lPos.x - 20.0f;
			} else if (DGame.mGameID=="dragon") {
				lPos.x = lPos.x + 20.0f;
			} else if (DGame.mGameID=="irish") {
				lPos.x = lPos.x - 40.0f;
			} else if (DGame.mGameID=="hansel") {
				lPos.x = lPos.x - 35.0f;
			}
			mWin.transform.localPosition = lPos;
		}
	}

	/// <summary>
	/// The badges are placed again because they follow the line's world position.
	/// </summary>
	public void SetPosRoomy (bool aOnOff)
	{
		if (aOnOff)
			gameObject.transform.localPosition = mPosRoomy;
		else
			gameObject.transform.localPosition = mPosCompact;

		SetLabels();
	}

	/// <summary>
	/// Uses one tile center per reel and inserts points at 20, 40, 60 and 80 percent between
	/// neighbouring centers. The first and last centers are copied and pushed 5 units past the left
	/// and right canvas edges. For example, 5 reels give 5 + 16 + 2 = 23 points before smoothing.
	/// </summary>
	void GenerateTrailTargets()
	{
		// Only the length of this pay line entry is used, as the reel count.
		int[] lLine = LocalMachine.GetPayLines()[mNdx-1];
		List<Vector3> lAllPoints = new List<Vector3>();
		Vector3 lFirstPoint = Vector3.zero;
		Vector3 lLastPoint = Vector3.zero;
		for (int i=0; i<lLine.Length; i++)
		{
			Vector3 lPos = DGame.mInstance.GetTileCenter(mNdx-1, i);
			if (lFirstPoint == Vector3.zero)
				lFirstPoint = lPos;
			lLastPoint = lPos;
			if (i >= 1)
			{
				Vector3 lLastP = lAllPoints[lAllPoints.Count - 1];
				Vector3 lP20 = lLastP + (lPos - lLastP) * 0.2f;
				lAllPoints.Add (lP20);
				Vector3 lP40 = lLastP + (lPos - lLastP) * 0.4f;
				lAllPoints.Add (lP40);
				Vector3 lP60 = lLastP + (lPos - lLastP) * 0.6f;
				lAllPoints.Add (lP60);
				Vector3 lP80 = lLastP + (lPos - lLastP) * 0.8f;
				lAllPoints.Add (lP80);
			}
			lAllPoints.Add (lPos);
		}
		lFirstPoint.x = DGame.mCanvasTopLeft.x - 5.0f;
		lAllPoints.Insert (0, lFirstPoint);
		lLastPoint.x = DGame.mCanvasBottomRight.x + 5.0f;
		lAllPoints.Add (lLastPoint);
		mTrailTargets = Curver.MakeSmoothCurve (lAllPoints.ToArray(), 2.0f);
	}

	/// <summary>
	/// Any previous trail object is destroyed first, so each line has at most one trail object.
	/// </summary>
	void StartTrail()
	{
		if (!gameObject.activeSelf)
			gameObject.SetActive (true);
		if (mTrail)
		{
			Destroy (mTrail);
		}
		GameObject lPrefab = MyTools.GetResource (mTrailPrefabName, typeof(GameObject)) as GameObject;
		mTrail = Instantiate (lPrefab) as GameObject;
		mTrail.name = "PayLineTrail_" + gameObject.name;
		mTrail.transform.parent = mTrailRoot.transform;
		
		if (mTrail.GetComponent<Renderer>().material)
		{
			mTrail.GetComponent<Renderer>().material.color = mColor;
		}
		
		TrailRenderer lTrail = mTrail.GetComponent<TrailRenderer>();
		ParticleSystem lHead = GetTrailHead();
		
		// The trail starts at the off-canvas point, heads for point 1 and checks reel 0 first.
		mTrail.transform.position = mTrailTargets[0];
		mTrailSegmentIndex = 0;
		mTrailTargetIndex = 1;
		
		TrailHeadEmit (true);
	}
	
	/// <summary>
	/// Moves the trail toward the current target at mPaylineTrailSpeed units per second. When a
	/// step would reach the target, it advances to the next target instead.
	/// </summary>
	void HandleTrail()
	{
		if (mTrailTargetIndex >= 0 && mTrail)
		{
			Vector3 lPos = mTrail.transform.position;
			Vector3 lDist = mTrailTargets[mTrailTargetIndex] - lPos;
			float lDistMag = lDist.magnitude;
			float lSpeed = mPaylineTrailSpeed;
			lDist = lDist.normalized * (Time.deltaTime * lSpeed);
			if (lDist.magnitude >= lDistMag)
			{
				Vector3 lOldTarget = mTrailTargets[mTrailTargetIndex];
				mTrailTargetIndex++;
				// Past the last point the trail is parked there, all segments are enabled, and the
				// trail is left to fade out.
				if (mTrailTargetIndex >= mTrailTargets.Length)
				{
					mTrail.transform.position = mTrailTargets[mTrailTargets.Length-1];
					for (int i=0; i<mSegments.Count; i++)
					{
						mSegments[i].enabled = true;
					}
					StopTrail(false);
					return;
				} else {
					Vector3 lNewDist = mTrailTargets[mTrailTargetIndex] - lPos;
					float lNewDistMag = lNewDist.magnitude;
					float lOverDist = lNewDist.magnitude - lNewDistMag;
					mTrail.transform.position = lOldTarget + lOverDist * lNewDist;
				}
			} else {
				mTrail.transform.position = mTrail.transform.position + lDist;
			}
			StepTrailSegment();
		}
	}
	
	/// <summary>
	/// Setting the target index to -1 halts HandleTrail. With aNow false, the object is destroyed
	/// after a delay, so its trail can fade first.
	/// </summary>
	void StopTrail(bool aNow)
	{
		if (mTrail != null)
		{
			mTrailTargetIndex = -1;
			if (aNow)
			{
				Destroy (mTrail);
			} else {
				StartCoroutine (InactivateTrail());
			}
		}
	}
	
	IEnumerator InactivateTrail()
	{
		TrailRenderer lTrail = mTrail.GetComponent<TrailRenderer>();
		// Waits the TrailRenderer's lifetime, so that the drawn tail has vanished before the
		// object is destroyed.
		yield return new WaitForSeconds (lTrail.time);
		Destroy (mTrail);
	}
	
	/// <summary>
	/// When the trail passes the X center of the next reel, that reel is reported and its segment
	/// is enabled. After mWinNum reels (for example 3), the head stops emitting, and if
	/// mStopTrailAtLastWinner is set the trail also stops.
	/// </summary>
	void StepTrailSegment()
	{
		// krok beze mne, hlavu payliny trail kresli nebo ne
		if (mTrailSegmentIndex < DGame.mInstance.mReels.Count)
		{
			float lXReelCenter = DGame.mInstance.GetTileCenter(0, mTrailSegmentIndex).x;
			if (mTrail.transform.position.x >= lXReelCenter)
			{
				// krok
				DGame.mInstance.TrailSegmentLeft(mIndex, mTrailSegmentIndex, mWinNum, mColor);
				if (mSegments.Count > 0 && !mSegments[mTrailSegmentIndex].enabled)
					mSegments[mTrailSegmentIndex].enabled = true;
				mTrailSegmentIndex++;
				if (mTrailSegmentIndex >= mWinNum)
				{
					if (DGame.mInstance.mStopTrailAtLastWinner)
						StopTrail(false);
					TrailHeadEmit(false);
				}
			}
		}
	}

	/// <summary>
	/// Returns null when the trail prefab has no child named "trail_head_particle".
	/// </summary>
	ParticleSystem GetTrailHead()
	{
		GameObject lHeadGo = TF_Common.Find ("trail_head_particle", mTrail);
		if (lHeadGo!=null) {
			return lHeadGo.GetComponent<ParticleSystem>();
		} else
			return null;
	}

	/// <summary>
	/// Toggles both the named head child and any particle system on the trail root. Stop is called
	/// only when a system is not already stopped, so repeated calls from StepTrailSegment cause no
	/// harm.
	/// </summary>
	void TrailHeadEmit(bool aEmit)
	{
		ParticleSystem lHead = GetTrailHead();
		if (lHead != null)
		{
			if (aEmit) {
				lHead.Play();
			} else {
				if (!lHead.isStopped) lHead.Stop();
			}
		}

		lHead = mTrail.GetComponent<ParticleSystem>();
		if (lHead)
		{
			if (aEmit) {
				lHead.Play();
			} else {
				if (!lHead.isStopped) lHead.Stop();
			}
		}
	}


}

