/*
 * Repeats a bet/lines step while the button is held: OnPress starts timing, Update calls
 * BottomGui.SetPressBetLines(mType) repeatedly, and release starts BottomGui's LongTouchEnd
 * coroutine.
 */
using UnityEngine;

public class BottomButtonPress : MonoBehaviour {

	public int mType;
	float mTime;
	float mTimeEnd;
	bool mIsPressed;
	
	// Use this for initialization
	void Start () {
	     mIsPressed = false; 
	}
	
	public void OnPress(bool p) {

		if(p == false){
			mIsPressed = false;
			BottomGui.mInstance.StartCoroutine(BottomGui.mInstance.LongTouchEnd());
		}
        if (p == true) {
            mIsPressed = true;
            mTimeEnd = 1f;
	        mTime = 0f;
	    }
	}
	
	void Update(){
		if(mIsPressed == true){
			mTime+=Time.deltaTime;
			if(mTime > mTimeEnd){
				BottomGui.mInstance.mIsBetLinesLongTouch = true;
				// Each repeat shortens the wait by 0.1s, so steps fire at 1.0s, then 0.9s and 0.8s
				// later, down to a 0.2s floor.
				mTimeEnd-=0.1f;
				if(mTimeEnd < 0.2f) mTimeEnd = 0.2f;
				mTime = 0f;
				BottomGui.mInstance.SetPressBetLines(mType);
			}
		}
	}
}
