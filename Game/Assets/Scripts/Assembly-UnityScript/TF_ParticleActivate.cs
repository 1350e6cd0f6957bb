/*
 * Switches the ParticleSystem on this object and on its direct children together, either by
 * toggling emission (Activate) or by playing and stopping them (Play). Start picks the mode from
 * mContinous, and mActivated records the last emission state requested.
 */
using UnityEngine;

[System.Serializable]
public class TF_ParticleActivate : MonoBehaviour
{
	public bool mDefault;
	public bool mContinous;
	bool mActivated;
	
	public TF_ParticleActivate ()
	{
		mContinous = true;
	}
	
	public virtual bool IsActive ()
	{
		return mActivated;
	}
	
	public virtual void Start ()
	{
		if (mContinous)
		{
			// Seeded with the opposite of mDefault so that Activate's no-change early return
			// cannot skip this first call.
			mActivated = !mDefault;
			Activate(mDefault);
		}
		else
		{
			mActivated = true;
			Play(false);
		}
	}
	
	public virtual void Activate (bool aActive)
	{
		if (aActive==mActivated)
			return;
		mActivated = aActive;
		if (gameObject.GetComponent(typeof(ParticleSystem))!=null)
			((ParticleSystem)gameObject.GetComponent(typeof(ParticleSystem))).enableEmission = aActive;
		// Iterating a Transform visits only its direct children; grandchildren are left untouched.
		foreach (Transform lTr in gameObject.transform)
		{
			if (lTr.gameObject.GetComponent(typeof(ParticleSystem))!=null)
				((ParticleSystem)lTr.gameObject.GetComponent(typeof(ParticleSystem))).enableEmission = aActive;
		}
	}
	
	public virtual void Play (bool aPlay)
	{
		if (gameObject.GetComponent(typeof(ParticleSystem))!=null)
		{
			if (aPlay)
				((ParticleSystem)gameObject.GetComponent(typeof(ParticleSystem))).Play();
			else
				((ParticleSystem)gameObject.GetComponent(typeof(ParticleSystem))).Stop();
		}
		foreach (Transform lTr in gameObject.transform)
		{
			if (lTr.gameObject.GetComponent(typeof(ParticleSystem))!=null)
				if (aPlay)
				{
					((ParticleSystem)lTr.gameObject.GetComponent(typeof(ParticleSystem))).Play();
				}
				else
				{
					((ParticleSystem)lTr.gameObject.GetComponent(typeof(ParticleSystem))).Stop();
				}
		}
	}
	
	public virtual void Main ()
	{
	}
}
