/*
 * On mouse release, enables the ZsG_advancedMoveLocal component, then ignores further releases for
 * one second.
 */
using UnityEngine;
using System.Collections;

public class EasterConveyorElementsTouch : MonoBehaviour {

	private bool isTouch;

	void OnMouseUp () {
		if(isTouch) 
		{
			ZsG_advancedMoveLocal tScript = GetComponent<ZsG_advancedMoveLocal>();
			tScript.enabled = true;
			isTouch = false;

			StartCoroutine(timeEndedforNewTouch());
		}
	}
	private IEnumerator  timeEndedforNewTouch()
	{
		yield return new WaitForSeconds (1f);
		isTouch = true;

	}
	void Start () {
		isTouch = true;
	}
}
