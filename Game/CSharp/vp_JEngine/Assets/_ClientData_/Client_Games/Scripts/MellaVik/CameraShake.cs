/*
 * Each time the component is enabled, it stores the transform's local position and waits delayTime
 * seconds. It then jitters the position randomly within shakeAmount, restores the stored position
 * and disables itself.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{
	public float				shakeTime			= 1f;
	public float				shakeAmount 		= 0.7f;
	public float				decreaseFactor 		= 1.0f;
	public Transform 			camTransform;
	public float				delayTime;
	private float 				delay;

	private float 				shake;
	private Vector3 			originalPos;
		
	void Awake()
	{
		if (camTransform == null)	{ camTransform = GetComponent(typeof(Transform)) as Transform; }
	}
			
	void OnEnable()
	{
		shake = shakeTime;
		delay = delayTime;
		originalPos = camTransform.localPosition;
	}
			
	void Update()
	{
		if (delay > 0)
		{
			delay -= Time.deltaTime;
		}
		else if (shake > 0)
		{
			camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;
			// The shake drains decreaseFactor per second. For example, shakeTime 1 and
			// decreaseFactor 2 shake for half a second.
			shake -= Time.deltaTime * decreaseFactor;
		}
		else
		{
			shake = 0.0f;
			camTransform.localPosition = originalPos;
			this.enabled = false;
		}
	}
}
