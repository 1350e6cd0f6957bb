/*
 * Fits the camera, and optionally a game-space object, to the screen's aspect ratio on Awake. It
 * first applies fixed depth rules for two named levels, then interpolates positions and field of
 * view between values authored for 4:3 and 16:9. The static helpers expose the same blend for a
 * number, a vector or a quaternion.
 */
using UnityEngine;

public class SetCameraSize : MonoBehaviour
{
	public bool isCameraPosSet;
	public bool isCameraFovSet;
	public float cameraFov_4_3;
	public float cameraFov_16_9;
	
	public Vector3 cameraPos_4_3 = Vector3.zero;
	
	public Vector3 cameraPos_16_9 = Vector3.zero;
	
	public bool isGameSpacePosSet;
	
	public GameObject goGameSpace;
	
	public Vector3 gameSpacePos_4_3 = Vector3.zero;
	
	public Vector3 gameSpacePos_16_9 = Vector3.zero;
	
	private void Awake()
	{
		Debug.Log("> > > SetCameraSize : " + Application.loadedLevelName);
		
		/* beccsázhoz igazítás 
			-start
		*/
			float mLevelRate = 2.2500002f;
			// The rate is 0 at 4:3 and 1 at 16:9, since (16/9 - 4/3) × 2.25 = 1. Wider screens
			// extrapolate past the 16:9 value.
			float mScreenLevelRate = ((float)Screen.width / (float)Screen.height - 4f/3f) * mLevelRate;
		
			switch(Application.loadedLevelName)
			{
				case "cats":
					// At 16:9 this gives -19.5. At 4:3 the ratio term is 1/3, giving about -18.86,
					// which is clamped to -19.
					float mLevelValue = -19.5f + ( ( 16f / 9f ) / ((float)Screen.width / (float)Screen.height) - 1 ) * 1.93f;
				
					if(mLevelValue >= -19.0f)
						mLevelValue = -19.0f;
				
					transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, mLevelValue);
					break;
				
				case "treasure":
					// Narrower screens push z further back. At 4:3 it is -30.22 - 0.49 = -30.71,
					// clamped to -30.7; at 16:9 and wider it stays at -30.22.
					float mLevelValueTreasure = -30.22f - ( ( 16f / 9f ) / ((float)Screen.width / (float)Screen.height) - 1 ) * 1.47f;
				
					if(mLevelValueTreasure >= -30.22f)
						mLevelValueTreasure = -30.22f;
				
					if(mLevelValueTreasure <= -30.7f)
						mLevelValueTreasure = -30.7f;
				
					transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, mLevelValueTreasure);
					break;
			}
		
		/* 
			-end
		*/
		
		if(isCameraPosSet)
		{
			// Each axis is v43 - (v43 - v169) × rate, which overwrites the level z set above. For
			// example, z of 10 at 4:3 and 12 at 16:9 gives 12 on a 16:9 screen.
			Vector3 mNewPos = transform.localPosition;
			float mTempCalculate = cameraPos_4_3.x - cameraPos_16_9.x;
			float mTempCalculateEnd = cameraPos_4_3.x - mTempCalculate * mScreenLevelRate;
			mNewPos.x = mTempCalculateEnd;
			
			mTempCalculate = cameraPos_4_3.y - cameraPos_16_9.y;
			mTempCalculateEnd = cameraPos_4_3.y - mTempCalculate * mScreenLevelRate;
			mNewPos.y = mTempCalculateEnd;
			
			mTempCalculate = cameraPos_4_3.z - cameraPos_16_9.z;
			mTempCalculateEnd = cameraPos_4_3.z - mTempCalculate * mScreenLevelRate;
			mNewPos.z = mTempCalculateEnd;
			transform.localPosition = mNewPos;
		}
		
		if(isCameraFovSet)
		{
			float mTempCalculate = cameraFov_4_3 - cameraFov_16_9;
			float mTempCalculateEnd = cameraFov_4_3 - mTempCalculate * mScreenLevelRate;
			// Requires a Camera on this object whenever isCameraFovSet is on.
			GetComponent<Camera>().fieldOfView = mTempCalculateEnd;
		}
		
		if(isGameSpacePosSet && goGameSpace != null)
		{
			Vector3 mNewPos = goGameSpace.transform.localPosition;
			float mTempCalculate = gameSpacePos_4_3.x - gameSpacePos_16_9.x;
			float mTempCalculateEnd = gameSpacePos_4_3.x - mTempCalculate * mScreenLevelRate;
			mNewPos.x = mTempCalculateEnd;
			
			mTempCalculate = gameSpacePos_4_3.y - gameSpacePos_16_9.y;
			mTempCalculateEnd = gameSpacePos_4_3.y - mTempCalculate * mScreenLevelRate;
			mNewPos.y = mTempCalculateEnd;
			
			mTempCalculate = gameSpacePos_4_3.z - gameSpacePos_16_9.z;
			mTempCalculateEnd = gameSpacePos_4_3.z - mTempCalculate * mScreenLevelRate;
			mNewPos.z = mTempCalculateEnd;
			goGameSpace.transform.localPosition = mNewPos;
		}
	}
	
	public static float CalculateScreenNumber ( float numb43 , float numb169)
	{
		float mLevelRate = 2.2500002f;
		float mScreenLevelRate = ((float)Screen.width / (float)Screen.height - 4f/3f) * mLevelRate;
		
		// At 16:10 the rate is 0.6, so values of 60 at 4:3 and 50 at 16:9 give 54.
		return numb43 - (numb43 - numb169) * mScreenLevelRate;
		
	}
	
	public static Vector3 CalculateVector3 ( Vector3 vec43 , Vector3 vec169)
	{
		return new Vector3( CalculateScreenNumber   (vec43.x , vec169.x) , 
							CalculateScreenNumber   (vec43.y , vec169.y) , 
							CalculateScreenNumber   (vec43.z , vec169.z) ) ;
		
	}
	
	public static Quaternion CalculateQuaternion ( Quaternion vec43 , Quaternion vec169)
	{
		// Blends each of the four components independently with the same rate and does not
		// renormalize the result.
		return new Quaternion( CalculateScreenNumber   (vec43.x , vec169.x) , 
							CalculateScreenNumber   (vec43.y , vec169.y) , 
							CalculateScreenNumber   (vec43.z , vec169.z) ,
							CalculateScreenNumber   (vec43.w , vec169.w) ) ;
		
	}
}
