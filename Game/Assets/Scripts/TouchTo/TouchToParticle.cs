/*
 * On mouse release, spawns goParticle at vecPosParticle and can hide this object's mesh and
 * another object. It then blocks further touches, either for noTouchTime seconds when isTouchAgain
 * is set or for good by disabling the collider.
 */
using UnityEngine;
using System.Collections;

public class TouchToParticle : MonoBehaviour {
    public GameObject goParticle;
    public bool isWorld;
    public Vector3 vecPosParticle = Vector3.zero;
    
    private bool isTouch;
    
    public float noTouchTime = 1f;
    public bool isTouchAgain = true;
    public bool isNeedAfterTouchMyMeshRendererOut;
    public bool isNeedAfterTouchGoDisappaer;
    public GameObject goNeedDisappear;

    void OnMouseUp()
    {
        if (!isTouch)
        {
            // With isWorld, null is passed as the parent instead of this object.
            GameObject aGo = MyTools.AddChild(isWorld == true ? null : gameObject, goParticle);
            aGo.transform.localPosition = vecPosParticle;

			if (isNeedAfterTouchMyMeshRendererOut) {
				((Renderer)GetComponent<MeshRenderer>()).enabled = false;
			}
			
			if (isNeedAfterTouchGoDisappaer && goNeedDisappear != null) {
				goNeedDisappear.SetActive (false);
			}
            // isTouch is set here as well as in the coroutine because no coroutine runs when
            // isTouchAgain is off, so the flag stays set permanently.
            isTouch = true;
            if (isTouchAgain)
            {
                StartCoroutine(NoTouchFixTime());
            }
            else
            {
                GetComponent<Collider>().enabled = false;
            }
            
        }
    }
    IEnumerator NoTouchFixTime()
    {
        isTouch = true;
        yield return new WaitForSeconds(noTouchTime);
        isTouch = false;
    }
    void Start()
    {
        isTouch = false;
    }
}
