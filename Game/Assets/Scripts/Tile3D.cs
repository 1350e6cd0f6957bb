/*
 * A tile variant that shows a 3D model instead of atlas frames. SetMaterialIndex destroys the old
 * model, gets the model for the symbol from SymbolHelper3D.The, and resets it under the tile. It
 * caches the model's enabled mesh renderers and particle systems and plays its idle clip.
 * Intensity values from TileBase's ramps go to those cached parts. Win cross-fades to a "win"
 * clip, queues "idle", and fires an optional child particle system.
 */
using System.Collections.Generic;
using UnityEngine;

public class Tile3D : TileBase {
	/// <summary>
	/// The scale given to each model on reset; it is also stored in mScale.
	/// </summary>
	public static float gScale = 1.5f;	
	private GameObject mModel = null;
	private List<Renderer> mRenderers = new List<Renderer>();
	private List<ParticleSystem> mParticleSystems = new List<ParticleSystem>();
	private GameObject mWinParticleSystem = null;
	protected override void Awake() {
		base.Awake();
	}
	protected override void Update() {
		base.Update();
	}
	public override void ReelStop() {
	}
	/// <summary>
	/// Caches only enabled MeshRenderer and SkinnedMeshRenderer components on active objects, so
	/// renderers that start disabled are never faded.
	/// </summary>
	private void InitRenderers() {
		if(mModel != null) {
			mRenderers.Clear();
			Renderer[] renderers = mModel.GetComponentsInChildren<Renderer>(false);
			foreach(var renderer in renderers) {
				if(renderer.enabled) {
					MeshRenderer meshRenderer = renderer as MeshRenderer;
					SkinnedMeshRenderer skinnedMeshRenderer = renderer as  SkinnedMeshRenderer;
					if(meshRenderer != null || skinnedMeshRenderer != null) {
						mRenderers.Add(renderer);
					}
				}
			}
		}
	}
	private void InitParticles() {
		if(mModel != null) {
			mParticleSystems.Clear();
			ParticleSystem[] particleSystems = mModel.GetComponentsInChildren<ParticleSystem>(false);
			foreach(var particleSystem in particleSystems) {
				mParticleSystems.Add(particleSystem);
			}
		}
	}
	/// <summary>
	/// Needs mModel to be set. It resets the model's local transform under the tile and rebuilds
	/// both caches. The win particle system starts stopped and inactive, so it appears only on Win.
	/// </summary>
	private void ResetModel() {
		mScale = gScale;
		mModel.transform.parent = transform;
		mModel.transform.localPosition = Vector3.zero;
		mModel.transform.localRotation = Quaternion.identity;
		mModel.transform.localScale = new Vector3(mScale, mScale, mScale);
		InitRenderers();
		InitParticles();
		
		mWinParticleSystem = MyTools.FindObjectReq(mModel, "WinParticleSystem");
		if(mWinParticleSystem != null) {
			ParticleSystem particleSystem = mWinParticleSystem.GetComponent<ParticleSystem>();
			particleSystem.Stop();
			mWinParticleSystem.SetActive(false);
		}
		
		if(mModel.GetComponent<Animation>() != null) {
			PlayIdle();
		}
	}
	protected void PlayIdle() {
		if(mModel.GetComponent<Animation>() != null && mModel.GetComponent<Animation>()["idle"] != null) {
			mModel.GetComponent<Animation>().Play("idle");
		}
	}
	
	protected override void SetMaterialIndex(int aIndex, int aAnimIndex) {
		base.SetMaterialIndex(aIndex, aAnimIndex);
		if(mModel != null) {
			Destroy(mModel);
		}
		mModel = SymbolHelper3D.The.GetModel(mSymbolIndex);
		ResetModel();
	}
	
	/// <summary>
	/// Zero intensity disables the cached renderers and stops the particles. Any positive value
	/// re-enables them, sets _Intensity and plays the particles. For example, a fade-out reaching 0
	/// hides the model, and the next fade-in step brings it back.
	/// </summary>
	public override void RefreshIntensity(float aIntensity) {
		for(int iRenderer = 0; iRenderer < mRenderers.Count; ++iRenderer) {
			if(aIntensity > 0 && mRenderers[iRenderer].enabled == false) {
				mRenderers[iRenderer].enabled = true;
			}
			
			if(mRenderers[iRenderer] != null && mRenderers[iRenderer].enabled == true) {
				if(aIntensity == 0) {
					mRenderers[iRenderer].enabled = false;
				} else {
					mRenderers[iRenderer].material.SetFloat("_Intensity", aIntensity);
				}
			}
		}
		
		for(int iParticleSystem = 0; iParticleSystem < mParticleSystems.Count; ++iParticleSystem) {
			if(aIntensity > 0) {
				mParticleSystems[iParticleSystem].Play(true);
			}
			else {
				mParticleSystems[iParticleSystem].Stop(true);
			}
		}
	}
	/// <summary>
	/// Ignores the delay and the reset flag; nothing happens if the model has no "win" clip.
	/// </summary>
	public override void Win(float aDelay, bool aResetFrame) {
		if(mModel.GetComponent<Animation>() != null && mModel.GetComponent<Animation>()["win"] != null) {
			mModel.GetComponent<Animation>().CrossFade("win");
			mModel.GetComponent<Animation>().CrossFadeQueued("idle");
			if(mWinParticleSystem != null) {
				mWinParticleSystem.SetActive(true);
				ParticleSystem particleSystem = mWinParticleSystem.GetComponent<ParticleSystem>();
				particleSystem.time = 0;
				particleSystem.Play();
			}
		}
	}
	/// <summary>
	/// Returns the model, not the tile object that TileBase returns.
	/// </summary>
	public override GameObject GetRootForParticle() {
		return mModel;
	}
}
