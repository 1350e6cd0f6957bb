/*
 * Assigns mQueue, 3000 by default, as the render queue of this renderer's material instance at
 * Start.
 */
using UnityEngine;

[System.Serializable]
public class TF_SetRenderQueue : MonoBehaviour
{
	public int mQueue;
	
	public TF_SetRenderQueue ()
	{
		mQueue = 3000;
	}
	
	public virtual void Start ()
	{
		GetComponent<Renderer>().material.renderQueue = mQueue;
	}
	
	public virtual void Main ()
	{
	}
}
