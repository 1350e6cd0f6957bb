/*
 * The base class for slot tiles. It holds the symbol index and animation name and runs two
 * separate ramps each frame, both reported through RefreshIntensity. The intensity ramp dims a
 * tile to 0.5 (Hide) or brings it back to 1 (Show) at 5 units per second. The fade ramp moves
 * alpha between 0 and 1 at 2 units per second. Subclasses override RefreshIntensity to apply the
 * value, along with the empty hooks for wins, frames and effects.
 */
using UnityEngine;

public class TileBase : MonoBehaviour {
	public enum IntensityState {
		DO_NOT_SET
		,FULL
		,HIDING
		,HIDDEN
		,SHOWING
	}
	public enum FadeState {
		FadedIn,
		FadeOut,
		FadedOut,
		FadeIn
	}
	FadeState mFadeState = FadeState.FadedIn;
	/// <summary>
	/// Starts at 0 while the state is FadedIn. A FadeOut started before any FadeIn or CancelFade
	/// ends on its first step, and a FadeIn starts from 0.
	/// </summary>
	float mAlpha = 0;
	static float gHideIntensity = 0.5f;
	/// <summary>
	/// DO_NOT_SET skips HandleIntensity until Show or Hide is called.
	/// </summary>
	protected IntensityState mIntensityState = IntensityState.DO_NOT_SET;
	protected float mIntensity = 1;
	public int mSymbolIndex = -1;
	protected string mName = null;
	protected float mScale = 1.0f;
	virtual protected void Awake() {
		gameObject.layer = Layer.Tile;
		mIsCollapsing = false;
	}
	/// <summary>
	/// From alpha 1, a fade-out reaches 0 in 0.5 s, and a fade-in from 0 reaches 1 in the same
	/// time.
	/// </summary>
	virtual protected void Update() {
		if(mIntensityState != IntensityState.DO_NOT_SET) HandleIntensity();
		if(mFadeState == FadeState.FadeOut) {
			mAlpha -= Time.deltaTime * 2;
			if(mAlpha <= 0) {
				mAlpha = 0;
				mFadeState = FadeState.FadedOut;
			}
			RefreshIntensity(mAlpha);
		}
		else if(mFadeState == FadeState.FadeIn) {
			mAlpha += Time.deltaTime * 2;
			if(mAlpha >= 1) {
				mAlpha = 1;
				mFadeState = FadeState.FadedIn;
			}
			RefreshIntensity(mAlpha);
		}
	}
	public virtual void Win(float aDelay, bool aResetFrame) {}
	public virtual void CompoundIt(string aNewAnimTop, string aNewAnimBottom, string aMaskAnim) {}
	public virtual void SwapIt(string aNewAnimBottom) {}
	public virtual void Stop() {}
	public virtual void AddFrame() {}
	public virtual void RemoveFrame() {}
	public virtual void RemoveCompound() {}
	public virtual void RotEffect(REType aType, int aCount, bool aScale) {}
	public virtual bool IsRotEffect() {return false;}
	public virtual void ReelStop() {}
	public virtual void Rotate(float aAngle) {
		Vector3 v3 = gameObject.transform.localEulerAngles;
		v3.z = aAngle;
		gameObject.transform.localEulerAngles = v3;
	}
	public bool mIsCollapsing = false;
	public float mCollapsToY = 0;
	protected virtual void Show() {
		if(mIntensityState == IntensityState.FULL) {
			return;
		}
		mIntensityState = IntensityState.SHOWING;
	}
	/// <summary>
	/// Jumps straight to full and writes _Intensity to this object's renderer, bypassing
	/// RefreshIntensity.
	/// </summary>
	protected virtual void ShowNow() {
		mIntensityState = IntensityState.FULL;
		mIntensity = 1;
		GetComponent<Renderer>().material.SetFloat("_Intensity", mIntensity);
	}
	protected virtual void Hide() {
		if(mIntensityState == IntensityState.HIDDEN) {
			return;
		}
		mIntensityState = IntensityState.HIDING;
	}
	/// <summary>
	/// From 1, HIDING reaches the 0.5 floor in 0.1 s, and SHOWING climbs back just as fast. Each
	/// ramp clamps, switches to its end state, and passes the value to RefreshIntensity.
	/// </summary>
	void HandleIntensity() {
		if(mIntensityState == IntensityState.HIDING) {
			mIntensity -= 5f * Time.deltaTime;
			if(mIntensity <= gHideIntensity) {
				mIntensity = gHideIntensity;
				mIntensityState = IntensityState.HIDDEN;
			}
			RefreshIntensity(mIntensity);
		}
		if(mIntensityState == IntensityState.SHOWING) {
			mIntensity += 5f * Time.deltaTime;
			if(mIntensity >= 1) {
				mIntensity = 1;
				mIntensityState = IntensityState.FULL;
			}
			RefreshIntensity(mIntensity);
		}
	}
	public virtual bool FadeOut() {
		mFadeState = FadeState.FadeOut;
		return true;
	}
	public virtual bool FadeIn() {
		mFadeState = FadeState.FadeIn;
		return true;
	}
	/// <summary>
	/// Ends any fade at once at full alpha.
	/// </summary>
	public virtual void CancelFade() {
		mFadeState = FadeState.FadedIn;
		mAlpha = 1;
		RefreshIntensity(mAlpha);
	}
	public virtual void RefreshIntensity(float aIntensity) {}
	/// <summary>
	/// The public entry always uses animation 0, the symbol's base id.
	/// </summary>
	public virtual void SetMaterialIndex(int aIndex) {
		SetMaterialIndex(aIndex, 0);
	}
	/// <summary>
	/// aAnimIndex 0, 1 or 2 picks the symbol's mId, mOtherAnim or mSpecAnim. Any other value leaves
	/// mName unchanged, though mSymbolIndex still changes.
	/// </summary>
	protected virtual void SetMaterialIndex(int aIndex, int aAnimIndex) {
		mSymbolIndex = aIndex;
		switch(aAnimIndex) {
		case 0:
			mName = LocalServer.mSymbols[mSymbolIndex].mId;
			break;
		case 1:
			mName = LocalServer.mSymbols[mSymbolIndex].mOtherAnim;
			break;
		case 2:
			mName = LocalServer.mSymbols[mSymbolIndex].mSpecAnim;
			break;
		}
	}
	public virtual void AddSticker(string aId, string aBitmapName, UIAtlas aAtlas, int aRenderQueue, Vector3 aScale) {
	}
	/// <summary>
	/// By default particles use the tile object as their root.
	/// </summary>
	public virtual GameObject GetRootForParticle() {
		return gameObject;
	}
}
