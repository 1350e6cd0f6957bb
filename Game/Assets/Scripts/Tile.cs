/*
 * Drives a flat, atlas-animated slot tile. Each Update advances a flip-book by pointing the mesh
 * UVs at the atlas sprite for the current frame, found by an animation name plus a 1-based frame
 * number. Win starts playback in one of three ways: at once, after a delay, or, for some symbol
 * indices in the "neon" game, as a rotation effect. After a win, a state machine scales the tile,
 * waits, then fades it until the object is deactivated. Optional children sit on top: a highlight
 * frame that pulses once, a background quad that follows the main frame counter and shows through
 * during rotation, and stickers.
 */
using System.Collections.Generic;
using UnityEngine;

public class Tile : TileBase {
	public enum LastWinState {
		NONE
		,SCALE_UP
		,WAIT
		,FADE
	}
	/// <summary>
	/// Uniform scale for the frame child; a dot created as the frame gets 0.15 times this.
	/// </summary>
	static readonly float mFrameScale = 1.95f;
	/// <summary>
	/// Shared by all tiles. Awake copies it into the local scale, so a change affects only tiles
	/// that wake afterwards.
	/// </summary>
	public static float mTileScale = 1f;
    /// <summary>
    /// Seconds per animation frame. Awake adds 1/gFPS to 0, giving about 0.0667 s at 15 frames per
    /// second.
    /// </summary>
    float mFrameTime = 0;
	/// <summary>
	/// Frame number used to build sprite names; 1 is the first frame.
	/// </summary>
	int mActualFrame = 1;
	/// <summary>
	/// Seconds gathered toward the next frame step.
	/// </summary>
	float mTime = 0;
	Mesh mMesh = null;
	bool mPlay;
	public bool mLoop = true;
    /// <summary>
    /// Atlas size in pixels, the divisor that turns sprite rectangles into 0..1 UVs.
    /// </summary>
    Vector2 mAtlasSize;
    /// <summary>
    /// SetUVs uses this in place of mAtlasSize when asked for channel 1.
    /// </summary>
    Vector2 mNormalAtlasSize;
    public float mCloneScale = 1f;
    public GameObject mClone = null;
	Vector3 mRotPivot;
	GameObject mFrame = null;
	GameObject mBackground = null;
	/// <summary>
	/// Seconds left before a delayed win starts; any positive value means a start is pending.
	/// </summary>
	float mDelayedPlay = 0;
	/// <summary>
	/// The flag and sine phase for the frame's one-time pulse, advanced by DoFlashFrame.
	/// </summary>
	bool mFlashFrame = false;
	float mFlashAlpha = 0;
	bool mFlashTile = false;
	float mFlashTileAlpha = 0;
	/// <summary>
	/// The post-win sequence runs SCALE_UP, WAIT, FADE, then NONE; mWinTime is each stage's
	/// countdown.
	/// </summary>
	public LastWinState mWinState = LastWinState.NONE;
	public float mWinTime = 0;
	public float mRotTime = 0;
	/// <summary>
	/// State of the rotation effect: its kind, the turns left, whether scale pulses, and the
	/// current angle in degrees (0..360).
	/// </summary>
	REType mREType = REType.NOP;
	int mRECount = 0;
	bool mREScale = false;
	float mREAngle = 0;
	/// <summary>
	/// When set, this replaces mName as the main sprite's animation, while the background plays
	/// mBackgroundName.
	/// </summary>
	string mCompoundAnim = null;
	string mBackgroundName = null;
	int mBackgroundFrame = 0;
	List<StickerInfo> mStickers = new List<StickerInfo>();
    /// <summary>
    /// Takes this instance's mesh and material from its components and sets the material texture to
    /// the shared atlas. It records the atlas size for the UV maths and resets the animation, frame
    /// and effect state. gFPS is static, so it is already 15 when the first instance wakes.
    /// </summary>
    protected override void Awake() {
        base.Awake();
        mFrameTime += 1.0f / gFPS;
        mMesh = gameObject.GetComponent<MeshFilter>().mesh;
        GetComponent<Renderer>().material.mainTexture = DGame.GetAtlas().texture;
        // Queue 2990 draws the tile before the win effect, which uses queue 3005.
        GetComponent<Renderer>().material.renderQueue = 2990;
        mAtlasSize.x = DGame.GetAtlas().texture.width;
        mAtlasSize.y = DGame.GetAtlas().texture.height;
        mLoop = true;
        mFrame = null;
        mBackground = null;
        mDelayedPlay = 0;
        mResetFrame = true;
        mMaskAnim = null;
        mFlashFrame = false;
        mREType = REType.NOP;
        mCompoundAnim = null;
        gameObject.transform.localScale = new Vector3(mTileScale, mTileScale, mTileScale);
    }

    static int gFPS = 15;

	/// <summary>
	/// Steps at most one frame per call. When the gathered time passes mFrameTime, one frame's
	/// worth is subtracted and the frame number rises. For example, at 0.0667 s per frame, a 0.1 s
	/// hitch advances one frame and carries 0.0333 s over. A frame number with no sprite marks the
	/// end. A looping animation wraps to 1; otherwise the symbol's setting either steps back to
	/// hold the last frame or rewinds to 1, and playback stops.
	/// </summary>
	void Animate() {
		mTime += Time.deltaTime;
		if(mTime > mFrameTime) {
			mTime -= mFrameTime;
			++ mActualFrame;
			bool hasFrame = IsValidFrame();

			if(mLoop) {
				if(hasFrame == false) {
					mActualFrame = 1;
				}
			}
			else {
				if(hasFrame == false) {
					if(LocalServer.mSymbols[mSymbolIndex].mHoldLastFrame)
						-- mActualFrame;
					else
						mActualFrame = 1;
					Stop();
				}
			}
			// The background follows the main frame number. If it has no sprite for that frame, it
			// shows its frame 1 instead.
			if(mBackground != null) {
				mBackgroundFrame = mActualFrame;
				string spriteName = DGame.mInstance.GetSpriteName(mBackgroundName, mBackgroundFrame);
				UISpriteData sd = DGame.GetAtlas().GetSprite(spriteName);
				if(sd == null) {
					mBackgroundFrame = 1;
				}
				SetBackgroundUV(mBackgroundFrame);
			}
			SetMeshUV(mActualFrame);
		}
	}

	/// <summary>
	/// Work per frame, in order: base intensity and fade, frame pulse, delayed-start countdown,
	/// flip-book step, rotation effect, then the win state machine.
	/// </summary>
	protected override void Update() {
		base.Update();
		if(mFlashFrame) DoFlashFrame();
		if(mDelayedPlay > 0) {
			mDelayedPlay -= Time.deltaTime;
			if(mDelayedPlay <= 0) {
                // In the "neon" game, indices 9 and up rotate instead of playing frames. Index 10
                // turns about Y without scaling; the others spin about Z with a scale pulse.
                if (DGame.mGameID == "neon" && mSymbolIndex >= 9) {
                    if (mSymbolIndex == 10)
                        RotEffect(REType.Turn, 1, false);
                    else
                        RotEffect(REType.Spin, 1, true);
                }
                else {
                    // Indices 7 and up are also reported to DGame.mInstance.SymbolPlayOnTile
                    // before playback.
                    if (mSymbolIndex >= 7) {
                        DGame.mInstance.SymbolPlayOnTile(mSymbolIndex);
                    }
                    Play();
                }
			}
		}
		if(mPlay) Animate();
		if(mREType != REType.NOP) DoRotEffect();
		if(mWinState != LastWinState.NONE) {
			switch(mWinState) {
			case LastWinState.SCALE_UP:
				{
					// The caller sets mWinTime before this stage. The lerp factor 1 - mWinTime
					// grows as time runs out and eases mScale toward 0.75. mScale is the lerp
					// start each frame, so the approach is not linear; when time ends, it snaps to
					// 0.75.
					mWinTime -= Time.deltaTime;
					mScale = Mathf.Lerp(mScale, 0.75f, 1 - mWinTime);
					if(mWinTime <= 0) {
						mScale = 0.75f;
						mWinState = LastWinState.WAIT;
						// Indices below 4 wait 0.5 s and spawn a one-second effect one unit in
						// front (z - 1). The others wait 2 s and call Win(0, true) to restart
						// their win from frame 1 with no delay.
						if(mSymbolIndex < 4) {
							mWinTime = 0.5f;
							GameObject castPrefab = MyTools.GetResource("cardCastEffectSimple", typeof(GameObject)) as GameObject;
							GameObject effect = GameObject.Instantiate(castPrefab) as GameObject;
							effect.GetComponent<Renderer>().material.renderQueue = 3005;
							Vector3 pos = transform.position;
							pos.z = pos.z - 1;
							effect.transform.position = pos;
							Destroy(effect, 1.0f);
						}
						else {
							mWinTime = 2f;
							Win(0f, true);
						}
					}
                    transform.localScale = new Vector3(mScale, mScale, mScale);
				}
				break;
			case LastWinState.WAIT:
				mWinTime -= Time.deltaTime;
				if(mWinTime < 0) {
					mWinState = LastWinState.FADE;
					mWinTime = 1f;
				}
				break;
			case LastWinState.FADE:
				mWinTime -= Time.deltaTime;
				if(mWinTime < 0) {
					mWinState = LastWinState.NONE;
					// Deactivating the object also stops its Update, so the tile stays hidden
					// until something reactivates it.
					gameObject.SetActive(false);
				}
				else {
					Color c = GetComponent<Renderer>().material.color;
					// Alpha follows the remaining time, from 1 down to 0 over one second.
					c.a = mWinTime;
					GetComponent<Renderer>().material.color = c;
				}
				break;
			}
		}
	}

	/// <summary>
	/// The end of an animation is found when the atlas has no sprite for the current frame's name.
	/// </summary>
	bool IsValidFrame() {
			string spriteName = GetSpriteName(mActualFrame);
			UISpriteData sd = DGame.GetAtlas().GetSprite(spriteName);
			if(sd != null) {
				return true;
			}
		return false;
	}
	/// <summary>
	/// Converts a sprite rectangle in pixels, with y measured from the atlas top, into UVs with V
	/// measured from the bottom; this is why y is flipped as 1 - y. Example: a 64x64 sprite at
	/// (128, 0) in a 512x512 atlas gives U 0.25..0.375 and V 0.875..1. The vertex order is
	/// top-right, top-left, bottom-right, bottom-left, and the quad mesh's vertices must be in that
	/// same order.
	/// </summary>
	void SetUVs(Vector2[] aUV, UISpriteData aSD, int aChannel) {
		Vector2 atlasSize;
		if(aChannel == 0) {
			atlasSize = mAtlasSize;
		}
		else {
			atlasSize = mNormalAtlasSize;
		}
		float minX = aSD.x / atlasSize.x,
		maxX = (aSD.x + aSD.width) / atlasSize.x,
		maxY = 1.0f - aSD.y / atlasSize.y,
		minY = 1.0f - (aSD.y + aSD.height) / atlasSize.y;
		aUV[0] = new Vector2(maxX, maxY);
		aUV[1] = new Vector2(minX, maxY);
		aUV[2] = new Vector2(maxX, minY);
		aUV[3] = new Vector2(minX, minY);
	}
	/// <summary>
	/// A compound animation name, if set, is used in place of the symbol's own name.
	/// </summary>
	string GetSpriteName(int aFrameNameIndex) {
		string spriteName;
		if(mCompoundAnim != null) {
			spriteName = DGame.mInstance.GetSpriteName(mCompoundAnim, aFrameNameIndex);
		} else {
			spriteName = DGame.mInstance.GetSpriteName(mName, aFrameNameIndex);
		}
		return spriteName;
	}
	/// <summary>
	/// mResetFrame false keeps the current frame for one start only and is then set back to true.
	/// The chosen frame is shown at once rather than on the first tick.
	/// </summary>
	void PrepareAnim() {
		mTime = 0;
		if(mResetFrame)
			mActualFrame = 1;
		else
			mResetFrame = true;
		SetMeshUV(mActualFrame);
	}
	void Play() {
		PrepareAnim();
		mPlay = true;
	}
	/// <summary>
	/// Only stops frames advancing; the current frame stays on screen.
	/// </summary>
	public override void Stop() {
		mPlay = false;
	}
	/// <summary>
	/// Sets the background quad's UVs and passes its sprite rectangle to the shader as an offset
	/// and a multiplier (atlas size over sprite size). For example, a 128-pixel-wide sprite in a
	/// 1024-pixel atlas gives _MulU 8.
	/// </summary>
	void SetBackgroundUV(int aFrame) {
		string spriteName = DGame.mInstance.GetSpriteName(mBackgroundName, aFrame);
		UISpriteData sd = DGame.GetAtlas().GetSprite(spriteName);
		if(sd == null) {
			Debug.LogError("missing data for background: " + spriteName + "    " + DGame.GetAtlas());
		}
		Vector2[] uv = new Vector2[4];
		SetUVs(uv, sd, 0);
		Mesh mesh = mBackground.GetComponent<MeshFilter>().mesh;
		if(mesh) {
			mesh.uv = uv;
		}
		mBackground.GetComponent<Renderer>().material.SetFloat("_BaseU", sd.x / mAtlasSize.x);
		mBackground.GetComponent<Renderer>().material.SetFloat("_BaseV", sd.y / mAtlasSize.y);
		mBackground.GetComponent<Renderer>().material.SetFloat("_MulU", mAtlasSize.x / sd.width);
		mBackground.GetComponent<Renderer>().material.SetFloat("_MulV", mAtlasSize.y / sd.height);
		if(mMaskAnim != null) {
			string maskName;
			// A mask name ending in "0" is used as one fixed texture. Otherwise the name for this
			// frame comes from GetSpriteName, so the mask animates with the background.
			if(mMaskAnim.Substring(mMaskAnim.Length -1, 1) == "0") {
				maskName = mMaskAnim;
			}
			else {
				maskName = DGame.mInstance.GetSpriteName(mMaskAnim, aFrame);
			}
			Texture2D tex = MyTools.GetResource(maskName, typeof(Texture2D)) as Texture2D;
			mBackground.GetComponent<Renderer>().material.SetTexture("_Mask", tex);
		}
	}
	/// <summary>
	/// Points the main mesh at the sprite for the current frame number.
	/// </summary>
	void SetMeshUV(int aFrame) {
		string spriteName = GetSpriteName(mActualFrame);
		UISpriteData sd = DGame.GetAtlas().GetSprite(spriteName);
		if(sd == null) {
			Debug.LogError("missing data for sprite : " + spriteName + "    " + DGame.GetAtlas() + "      Frame:" + mActualFrame);
		}
		Vector2[] uv = new Vector2[4];
		SetUVs(uv, sd, 0);
		if(mMesh) {
			mMesh.uv = uv;
		}
	}
	public override void RefreshIntensity(float aIntensity) {
		GetComponent<Renderer>().material.SetFloat("_Intensity", aIntensity);
	}
	/// <summary>
	/// Compound and sticker layers are removed first so they do not carry over to the new symbol.
	/// </summary>
	public override void SetMaterialIndex(int aIndex) {
		if(mCompoundAnim != null) {
			RemoveCompound();
		}
		if(mStickers.Count > 0) {
			RemoveStickers();
		}
		base.SetMaterialIndex(aIndex);
	}
	/// <summary>
	/// Stops playback and shows the first frame of the newly chosen animation, or the current frame
	/// if mResetFrame was cleared.
	/// </summary>
	protected override void SetMaterialIndex(int aIndex, int aAnimIndex) {
		base.SetMaterialIndex(aIndex, aAnimIndex);
		Stop();
		PrepareAnim();
	}
	public override void ReelStop() {
	}
	bool mResetFrame = true;
	/// <summary>
	/// Forces one-shot playback by clearing mLoop. A positive delay is multiplied by 1.5 and left
	/// for Update to start.
	/// </summary>
	public override void Win(float aDelay, bool aResetFrame) {
		mResetFrame = aResetFrame;
		mLoop = false;
		if(aDelay > 0) {
			mDelayedPlay = aDelay * 1.5f;
		}
        else if (DGame.mGameID == "neon" && mSymbolIndex >= 9) {
            if (aResetFrame) {
                if (mSymbolIndex == 10)
                    RotEffect(REType.Turn, 1, false);
                else
                    RotEffect(REType.Spin, 1, true);
            }
            else if (mREAngle == 0) {
                if (mSymbolIndex == 10)
                    RotEffect(REType.Turn, 1, false);
                else
                    RotEffect(REType.Spin, 1, true);
            }
        }
        else
			Play();
	}
	protected override void Hide() {
		base.Hide();
	}
	string mMaskAnim = null;
	void SetSpeed(float aSpeed) {
		GetComponent<Renderer>().material.SetFloat("_MulVal", aSpeed);
	}
	/// <summary>
	/// The frame is added only when the base accepts the fade, which TileBase always does.
	/// </summary>
	public override bool FadeIn() {
		if(base.FadeIn()) {
			AddFrame();
			return true;
		}
		return false;
	}
	public bool IsPlayingAnim() {
		return mPlay;
	}
	/// <summary>
	/// Creates at most one frame child; later calls keep the existing one. It sits 0.25 in front
	/// and starts one pulse.
	/// </summary>
	public override void AddFrame() {
		if(mFrame == null) {
				mFrame = MyTools.AddChildPrefab(gameObject, "Prefabs/SFrame_" + DGame.mGameID);
				mFrame.transform.localPosition = new Vector3(0, 0, -0.25f);
                mFrame.transform.localScale = new Vector3(mFrameScale, mFrameScale, mFrameScale);
				FlashFrame();
		}
	}
	public void AddBackground(string aName, float aOffset, bool aBaseShader) {
		if(mBackground == null) {
			mBackgroundName = aName;
			if(aBaseShader) {
				mBackground = MyTools.AddChildPrefab(gameObject, "Prefabs/TileBackgroundBase");
				mBackground.GetComponent<Renderer>().enabled = false;
			}
			else {
				mBackground = MyTools.AddChildPrefab(gameObject, "Prefabs/TileBackground");
			}
			mBackground.transform.localPosition = new Vector3(0, 0, aOffset);
			mBackground.name = "Background";
			mBackground.GetComponent<Renderer>().material.mainTexture = DGame.GetAtlas().texture;
			mBackgroundFrame = 1;
			SetBackgroundUV(mBackgroundFrame);
		}
	}
	/// <summary>
	/// Stacks a second frame prefab inside the existing frame, with its texture replaced by
	/// resource aName. Does nothing when there is no frame.
	/// </summary>
	public void AddPrint2Frame(string aName) {
		if(mFrame != null) {
			GameObject frame2 = MyTools.AddChildPrefab(mFrame, "Prefabs/SFrame_" + DGame.mGameID);
			MeshRenderer meshRenderer = frame2.GetComponent<MeshRenderer>();
			meshRenderer.materials[0].SetTexture("_MainTex", MyTools.GetResource(aName, typeof(Texture2D)) as Texture2D);
			frame2.transform.localPosition = new Vector3(0, 0, -0.25f);
		}
	}
	public override void RemoveFrame() {
		if(mFrame != null) {
            Destroy(mFrame);
			mFrame = null;
			mFlashFrame = false;
		}
	}
	/// <summary>
	/// The first dot becomes mFrame itself, so RemoveFrame removes it and any later dots, which are
	/// its children and scale relative to it. Each dot is placed in world space at the midpoint
	/// between this tile and aPrevTile, 0.5 in front.
	/// </summary>
	public void AddDot(GameObject aPrevTile) {
		GameObject dot;
		if(mFrame == null) {
			dot = mFrame = MyTools.AddChildPrefab(gameObject, "Prefabs/SDot_" + DGame.mGameID);
			dot.transform.localScale = new Vector3(0.15f * mFrameScale, 0.15f * mFrameScale, 0.15f * mFrameScale);
		}
		else {
			dot = MyTools.AddChildPrefab(mFrame, "Prefabs/SDot_" + DGame.mGameID);
			dot.transform.localScale = new Vector3(0.15f, 0.15f, 0.15f);
		}
        Vector3 v3 = (gameObject.transform.position + aPrevTile.transform.position) / 2;
		v3.z -= 0.5f;
		dot.transform.position = v3;
	}
	void TileFrame() {
		mFlashTile = true;
		mFlashTileAlpha = 0;
	}
	void DoFlashTile() {
		mFlashTileAlpha += Time.deltaTime * 16 * 2;
		float val = 0.9f + 0.05f * Mathf.Sin(mFlashTileAlpha);
		GetComponent<Renderer>().materials[0].SetFloat("_Intensity", val);
		if(mFlashTileAlpha >= Mathf.PI * 6) {
			mFlashTile = false;
			GetComponent<Renderer>().materials[0].SetFloat("_Intensity", 1.0f);
		}
	}
	void FlashFrame() {
		mFlashFrame = true;
		mFlashAlpha = 0;
	}
	/// <summary>
	/// Intensity pulses as 0.9 plus 0.05 times a sine whose phase advances 32 radians per second.
	/// Three cycles (6π) end after about 0.59 s, and intensity then returns to 1. With no frame,
	/// the pulse is dropped.
	/// </summary>
	void DoFlashFrame() {
		if(mFrame != null) {
			mFlashAlpha += Time.deltaTime * 16 * 2;
			float val = 0.9f + 0.05f * Mathf.Sin(mFlashAlpha);
			mFrame.GetComponent<Renderer>().materials[0].SetFloat("_Intensity", val);
			if(mFlashAlpha >= Mathf.PI * 6) {
				mFlashFrame = false;
				mFrame.GetComponent<Renderer>().materials[0].SetFloat("_Intensity", 1.0f);
			}
		}
		else {
			mFlashFrame = false;
		}
	}
	/// <summary>
	/// Only records the settings and resets the angle; DoRotEffect plays the effect from Update.
	/// </summary>
	public override void RotEffect(REType aType, int aCount, bool aScale) {
		mREType = aType;
		mRECount = aCount;
		mREScale = aScale;
		mREAngle = 0;
	}
	public override bool IsRotEffect() {
		return mREType != REType.NOP;
	}
	/// <summary>
	/// With a background, the tile face hides while the angle is between 90 and 270 degrees and the
	/// background shows instead, giving a two-sided card.
	/// </summary>
	void DoRotEffect() {
        if (mBackground != null) {
            mBackground.transform.localScale = new Vector3(1, 1, 1);
            if (mREAngle > 90 && mREAngle < 270) {
                if (gameObject.GetComponent<Renderer>().enabled == true) {
                    gameObject.GetComponent<Renderer>().enabled = false;
                    mBackground.GetComponent<Renderer>().enabled = true;
                }
            }
            else {
                if (gameObject.GetComponent<Renderer>().enabled == false) {
                    gameObject.GetComponent<Renderer>().enabled = true;
                    mBackground.GetComponent<Renderer>().enabled = false;
                }
            }
        }
        // At 500 degrees per second one turn takes 0.72 s; each pass of 360 uses up one turn.
        mREAngle += Time.deltaTime * 500;
		if(mREAngle > 360) {
			mREAngle -= 360;
			-- mRECount;
			if(mRECount <= 0) {
				mREAngle = 0;
				mREType = REType.NOP;
			}
		}
		Vector3 v3 = Vector3.zero;
		// Spin rotates about Z, Flip about X, and any other kind (such as Turn) about Y.
		if(mREType == REType.Spin)
			v3.z = mREAngle;
		else if(mREType == REType.Flip)
			v3.x = mREAngle;
		else
			v3.y = mREAngle;
		gameObject.transform.localEulerAngles = v3;
		if(mREScale == true) {
			// The angle divided by 360/π is half the angle in radians, so scale is 1 +
			// 0.15·sin²(angle/2). It peaks at 1.15 at 180 degrees and returns to 1 at 0 and 360.
			float a = Mathf.Sin(mREAngle / (2 * 180 / Mathf.PI));
			a = a * a;
			float scale = 1 + 0.15f * a;
			gameObject.transform.localScale = new Vector3(scale, scale, scale);
		}
		else
			gameObject.transform.localScale = new Vector3(1, 1, 1);
	}
    /// <summary>
    /// The top animation replaces the main sprite, and the bottom one goes to a background 0.25
    /// behind, masked by aMaskAnim. AddBackground does nothing if a background already exists, but
    /// the top and mask names still change.
    /// </summary>
    public override void CompoundIt(string aNewAnimTop, string aNewAnimBottom, string aMaskAnim) {
		mMaskAnim = aMaskAnim;
		mCompoundAnim = aNewAnimTop;
		AddBackground(aNewAnimBottom, 0.25f, false);
	}
	/// <summary>
	/// Clears the compound names only when a background exists to destroy.
	/// </summary>
	public override void RemoveCompound() {
		if(mBackground != null) {
			Destroy(mBackground);
			mBackground = null;
			mCompoundAnim = null;
			mBackgroundName = null;
			mMaskAnim = null;
		}
	}
	/// <summary>
	/// Adds a hidden background at the tile's depth with the base shader; DoRotEffect reveals it
	/// while the tile faces away.
	/// </summary>
	public override void SwapIt(string aNewAnimBottom) {
		AddBackground(aNewAnimBottom, 0.0f, true);
	}
	/// <summary>
	/// Multiplies the prefab's scale axis by axis by aScale. Stickers build up until
	/// SetMaterialIndex removes them.
	/// </summary>
	public override void AddSticker(string aId, string aBitmapName, UIAtlas aAtlas, int aRenderQueue, Vector3 aScale) {
		StickerInfo stickerInfo = new StickerInfo();
		stickerInfo.mId = aId;
		stickerInfo.mGameObject = MyTools.AddChildPrefab(gameObject, "Prefabs/TileBackgroundBase");
		stickerInfo.mGameObject.transform.localPosition = new Vector3(0, 0, 0);
		Vector3 localScale = stickerInfo.mGameObject.transform.localScale;
		localScale.x *= aScale.x;
		localScale.y *= aScale.y;
		localScale.z *= aScale.z;
		stickerInfo.mGameObject.transform.localScale = localScale;
		SetStickerTexture(stickerInfo, aBitmapName, aAtlas);
		stickerInfo.mGameObject.GetComponent<Renderer>().material.renderQueue = aRenderQueue;
		mStickers.Add(stickerInfo);
	}
	/// <summary>
	/// With an atlas, uses the same pixel-to-UV conversion as SetUVs but with this atlas's own
	/// size. Without an atlas, aBitmapName is loaded as a whole texture. A missing sprite is logged
	/// and leaves the prefab's UVs unchanged.
	/// </summary>
	void SetStickerTexture(StickerInfo aStickerInfo, string aBitmapName, UIAtlas aAtlas) {
        if (aAtlas != null) {
            aStickerInfo.mGameObject.GetComponent<Renderer>().material.mainTexture = aAtlas.texture;
            UISpriteData sd = aAtlas.GetSprite(aBitmapName);
            if (sd == null) {
                Debug.LogError("Missing data for SetStickerTexture: " + aBitmapName + "    Atlas: " + aAtlas);
                return;
            }
            Vector2[] uv = new Vector2[4];
            Vector2 atlasSize;
            atlasSize.x = aAtlas.texture.width;
            atlasSize.y = aAtlas.texture.height;
            float minX = sd.x / atlasSize.x,
            maxX = (sd.x + sd.width) / atlasSize.x,
            maxY = 1.0f - sd.y / atlasSize.y,
            minY = 1.0f - (sd.y + sd.height) / atlasSize.y;
            uv[0] = new Vector2(maxX, maxY);
            uv[1] = new Vector2(minX, maxY);
            uv[2] = new Vector2(maxX, minY);
            uv[3] = new Vector2(minX, minY);
            Mesh mesh = aStickerInfo.mGameObject.GetComponent<MeshFilter>().mesh;
            if (mesh) {
                mesh.uv = uv;
            }
        }
        else {
            Texture2D tex = MyTools.GetResource(aBitmapName, typeof(Texture2D)) as Texture2D;
            aStickerInfo.mGameObject.GetComponent<Renderer>().material.SetTexture("_MainTex", tex);
        }
	}
	void RemoveStickers() {
		// Goes backwards so each RemoveAt only shifts items already visited.
		for(int i = mStickers.Count - 1; i >= 0; -- i) {
			Destroy(mStickers[i].mGameObject);
			mStickers.RemoveAt(i);
		}
	}
}
