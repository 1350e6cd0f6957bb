/*
 * Changes a Light's color in phases: it waits startDelay, blends to endColor, then optionally
 * holds for backDelay while following myGradient and blends back to the starting color. Only the
 * Light choice changes anything; NOP just runs the timers.
 */
using UnityEngine;

public class ColorChange : MonoBehaviour {

	public enum ObjectumList {
		NOP = 0,
		Light
	};
	public ObjectumList   	mState;			//enum for selecting object

	private Color 			startColor;		//start color
	public Color 			endColor;		//end color
	public Gradient			myGradient;
	
	/// <summary>
	/// -1 is idle, 0 is waiting, 1 is blending toward endColor, 2 is holding, and 3 is blending
	/// back. Start sets -1, so a StartColorChange call made before Start runs is lost.
	/// </summary>
	private int 			colorChangeStart;
	private float 			mTime;
	
	public float			startDelay= 1.0f; //after this time the color will change start
	public float			duration 	= 1.0f;
	public bool				isBack 		= true;
	public float			backDelay = 1.0f;
	public float			durationBack= 1.0f;
	public bool 			isGradiensBeforeBack = true;

	
	void Start () 
	{
		colorChangeStart = -1;
		mTime = 0f;
	}
	
	public void StartColorChange()
	{
		colorChangeStart = 0;
		if (mState == ObjectumList.Light){
			startColor = GetComponent<Light>().color;
		}
		
		mTime = 0f;
	}
	
	void Update () 
	{
		if (colorChangeStart == 0) {			
			mTime += Time.deltaTime;
			
			if (mTime > startDelay){
				colorChangeStart = 1;
				mTime = 0f;
			}
		} else if (colorChangeStart == 1) {
			if (mState == ObjectumList.Light){
				GetComponent<Light>().color = Color.Lerp(startColor, endColor, mTime);
			}
			
			if (mTime < 1f){
				// Here mTime is a 0 to 1 fraction: a duration of 2 adds half per second, so the
				// blend takes about 2 s.
				mTime += Time.deltaTime / duration;
			} else {
				if (isBack){
					colorChangeStart = 2;
					mTime = 0f;
				} else {
					colorChangeStart = -1;
				}
			}
		} else if (colorChangeStart == 2) {
			mTime += Time.deltaTime;
			
			if (isGradiensBeforeBack && mState == ObjectumList.Light){
				// The gradient is sampled from 0 to 1 across backDelay seconds.
				GetComponent<Light>().color = myGradient.Evaluate(mTime/backDelay);
			}
			
			if (mTime > backDelay){
				colorChangeStart = 3;
				mTime = 0f;
			}
		} else if (colorChangeStart == 3) {
			if (mState == ObjectumList.Light){
				GetComponent<Light>().color = Color.Lerp(endColor, startColor, mTime);
			}
			
			if (mTime < 1f){
				mTime += Time.deltaTime / durationBack;
			} else {
				colorChangeStart = -1;
			}
		}
	}
}
