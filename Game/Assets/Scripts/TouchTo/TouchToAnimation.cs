/*
 * On mouse release, cross-fades to the start animation, waits for the length of that clip, then
 * cross-fades to the end animation if one is named.
 */
using UnityEngine;
using System.Collections;

public class TouchToAnimation : MonoBehaviour {
	public string startAnimationName;
	public string endAnimationName;
	
    void OnMouseUp()
    {
        StartCoroutine(LeafTouchAnim());
    }

    IEnumerator LeafTouchAnim()
    {
        //preAnim
        GetComponent<Animation>().CrossFade(startAnimationName, 0.4f);
		float timeEnd = GetComponent<Animation>()[startAnimationName].length;
        yield return new WaitForSeconds(timeEnd);
        // An empty end name leaves the object on the start clip.
        if (endAnimationName.Length > 0)
        {
            GetComponent<Animation>().CrossFade(endAnimationName, 0.4f);
        }
    }
}
