/*
 * Fades this object's alpha toward 1 and back in a 1.5 s ping-pong loop while rotating it around z
 * at 10° per second.
 */
using UnityEngine;

public class NeonSky : MonoBehaviour
{
	void Start()
    {
        iTween.ColorTo(gameObject.transform.gameObject, iTween.Hash(
            "a",        1,
            "time",     1.5f,
            "easetype", iTween.EaseType.easeInOutCubic, 
            "islocal",  true,
            "looptype", iTween.LoopType.pingPong));
    }

	void Update()
    {
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z + Time.deltaTime * 10f);
	}
}
