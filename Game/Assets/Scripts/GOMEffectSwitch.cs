/*
 * Switches a trail renderer and all particle emitters in its object's hierarchy on and off. Its
 * public methods have the names that GOPathMover sends with SendMessage to its receiver, so a path
 * effect gets its trail shortened and its emission stopped when the path ends or it returns home.
 */
using System.Collections;
using UnityEngine;

public class GOMEffectSwitch : MonoBehaviour
{
	public GOMEffectSwitch()
	{
	}

	private void Awake()
	{
		// The coroutine runs on DGame's instance, not on this component, so it keeps running even
		// if this object is disabled.
		DGame.mInstance.StartCoroutine(this.StartTrail());
	}

	private IEnumerator StartTrail()
	{
		yield return new WaitForEndOfFrame();
		this.SetTrailTime(0.5f);
	}

	/// <summary>
	/// Emission is turned back on when the object is disabled, so the effect emits again the next
	/// time it is activated.
	/// </summary>
	private void OnDisable()
	{
		this.SetEmiission(base.gameObject, true);
	}

	public void GOPathMoverToEnd()
	{
		this.SetTrailTime(0.5f);
	}

	public void GOPathMoverAtEnd()
	{
		this.SetEmiission(base.gameObject, false);
		this.SetTrailTime(0f);
	}

	public void CCPManAtHome()
	{
		this.SetEmiission(base.gameObject, false);
		this.SetTrailTime(0f);
	}

	private void SetTrailTime(float aTime)
	{
		TrailRenderer component = base.gameObject.GetComponent<TrailRenderer>();
		component.time = aTime;
	}

	/// <summary>
	/// Sets emission on this object and then, depth-first and recursively, on every descendant.
	/// Objects without a ParticleSystem are skipped but still searched.
	/// </summary>
	private void SetEmiission(GameObject aGameObject, bool aOnOff)
	{
		ParticleSystem component = aGameObject.GetComponent<ParticleSystem>();

		if (component != null)
		{
			component.enableEmission = aOnOff;
		}

		foreach (Transform child in aGameObject.transform)
		{
			this.SetEmiission(child.gameObject, aOnOff);
		}
	}
}
