/*
 * On Awake, moves the top background pieces and the bottom background piece apart or together by
 * an amount derived from the screen aspect ratio. On Start, after a 2 s delay, it runs the camera
 * and the slot machine along a three-point path over 2.5 s. When that path ends, it tells
 * NeonBigWin the scene has settled and records the camera's resting position, which the free-spin
 * moves use as their base.
 */
using UnityEngine;
using System.Collections;

public class NeonCamera : MonoBehaviour
{
	public static NeonCamera 	mInstance = null;

    public GameObject 			goSlotMachine;

    public GameObject           goBgTop;
    public GameObject           goBgTopGlow;
    public GameObject           goBgBottom;

    public Vector3              vecCameraPos = Vector3.zero;
    public Vector3              vecSlotMachinePos = Vector3.zero;

    public bool                 isEndPos = false;

    void OnDestroy() 
    { 
    	mInstance = null; 
    }

    void Awake()
    {
    	mInstance = this;

        isEndPos = false;
        // For example, at 4:3 the offset is 1.3333/1.3333-1=0. At 16:9 it is (0.75-1)*0.9=-0.225,
        // so the top pieces go down and the bottom piece goes up. At 1:1 it is 0.3, which is also
        // the cap; only the upper bound is limited.
        float addYPos = 0f + ((1.3333334f / ((float)Screen.width / (float)Screen.height) - 1)) * (0.9f);
        if (addYPos >= 0.3f)
        {
            addYPos = 0.3f;
        }

        Vector3 pos = goBgTop.transform.localPosition;
        pos.y += addYPos;
        goBgTop.transform.localPosition = pos;

        pos = goBgTopGlow.transform.localPosition;
        pos.y += addYPos;
        goBgTopGlow.transform.localPosition = pos;

        pos = goBgBottom.transform.localPosition;
        pos.y -= addYPos;
        goBgBottom.transform.localPosition = pos;
    }

    void Start()
    {
        float posX = 70f;
        float time = 2.5f;

        // Passing null makes MoveTo use this component's own object. Both coroutines use the same
        // offsets and timing, so the two objects move in step.
        StartCoroutine(MoveTo(null, posX,      60f, time, 2f));
        StartCoroutine(MoveTo(goSlotMachine, posX, 60f, time, 2f));
    }

    IEnumerator MoveTo(GameObject go, float posX, float posZ, float time, float timeDelay)
    {
        yield return new WaitForSeconds(timeDelay);

        if (go == null)
        {
            go = gameObject;
        }

        // With posX=70 and posZ=60, the path goes from the start point to x+60, then to x+70 with
        // y-9 and z+60.
        Vector3[] path = new Vector3[3];
        path[0] = new Vector3(go.transform.localPosition.x, go.transform.localPosition.y, go.transform.localPosition.z);
        path[1] = new Vector3(go.transform.localPosition.x + posX - 10, go.transform.localPosition.y, go.transform.localPosition.z);
        path[2] = new Vector3(go.transform.localPosition.x + posX, go.transform.localPosition.y - 9, go.transform.localPosition.z + posZ);

        iTween.MoveTo(go.transform.gameObject, iTween.Hash(
            "path", path,
            "time",     time,
            "easetype", iTween.EaseType.easeOutSine, 
            "islocal",  true, 
            "movetopath", false));

        yield return new WaitForSeconds(time);

        // Each of the two coroutines reaches this point, so SetStartPos runs twice and
        // vecCameraPos is written twice. NeonBigWin.mInstance must be set by then.
        iTween.Stop(go);
        NeonBigWin.mInstance.SetStartPos();

        vecCameraPos = DGame.GetMyMainCamera().gameObject.transform.localPosition;
        isEndPos = true;
    }
}
