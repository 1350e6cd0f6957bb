/*
 * Builds a blurred steam overlay from one camera snapshot, fades it in and out, and then fades a
 * cover plane back in. DoSteam renders the camera once into a half-size texture with
 * mHideFridgePlane hidden. The next Update blurs that image into mBlurTexture, the steam
 * material's main texture, and OnPostRender draws the material over the screen while the state is
 * 3, 4 or 5. EndSteam starts the fade-out, then a 2 second wait, then the plane's fade-in, and
 * finally calls TF_Spa_BonusGame.HideObjects. Start relies on TF_Spa_BonusGame.mInstance already
 * existing.
 */
using UnityEngine;

public class TF_Spa_SteamScreen : MonoBehaviour {

	int mCaptureState = 0;

	public Material mSteamMaterial;
	public Material mBlurMaterial;
	public RenderTexture mBlurTexture;
	public RenderTexture mCaptureTexture;
	public float mTime;
	public float mMaxAlpha = 1.0f;
	public float mFadeSpeed = 0.5f;
	// Use this for initialization
	void Start () {

		mBlurTexture = new RenderTexture(Screen.width, Screen.height, 0, RenderTextureFormat.ARGB32);
		mBlurTexture.name = "BlurImage";
		mBlurTexture.Create();
		
		mSteamMaterial.SetTexture( "_MaskTex", TF_Spa_BonusGame.mInstance.mSteamMaskTexture );
		mSteamMaterial.mainTexture = mBlurTexture;

		mCaptureTexture = new RenderTexture((int)(Screen.width * 0.5f), (int)(Screen.height * 0.5f), 0, RenderTextureFormat.ARGB32);
		// Gives the capture a depth buffer so the camera render into it can depth-test.
		mCaptureTexture.depth = 16; 

		mCamera = gameObject.GetComponent<Camera>();

		Color sColor = mHideFridgePlane.material.color;
		sColor.a = 1;
		mHideFridgePlane.material.color = sColor;
	}

	// Update is called once per frame
	void Update () {

		if( mCaptureState == 2 ){
			mBlurMaterial.SetFloat("_Amount", 2);
			// Three passes at growing amounts (2, 4, then 8) bounce between the temporary and
			// capture textures, and the last writes full-size into mBlurTexture; the temporary is
			// released in the same frame.
			RenderTexture blurtexture1 = RenderTexture.GetTemporary((int)(Screen.width * 0.5f), (int)(Screen.height * 0.5f), 0, RenderTextureFormat.ARGB32);
			Graphics.Blit(mCaptureTexture, blurtexture1, mBlurMaterial );
			mBlurMaterial.SetFloat("_Amount", 4);
			Graphics.Blit(blurtexture1, mCaptureTexture, mBlurMaterial );
			mBlurMaterial.SetFloat("_Amount", 8);
			Graphics.Blit(mCaptureTexture, mBlurTexture, mBlurMaterial );
			RenderTexture.ReleaseTemporary(blurtexture1);
			mCaptureState = 3;
		}
		
		if( mCaptureState == 3 ){
			mTime += mFadeSpeed * Time.deltaTime;

			// With the defaults, alpha climbs 0.5 per second and reaches 1 after 2 seconds,
			// matching GetFadeTime.
			if( mTime > mMaxAlpha ){
				mTime = mMaxAlpha;
				mCaptureState = 4;

				Color sColor = mHideFridgePlane.material.color;
				sColor.a = 0;
				mHideFridgePlane.material.color = sColor;
				mHideFridgePlane.enabled = false;
			}
			mSteamMaterial.SetFloat("_Alpha", mTime );
		}

		if( mCaptureState == 5 ){
			mTime -= mFadeSpeed * Time.deltaTime;
			if( mTime < 0 ){
				mSteamMaterial.SetFloat("_Alpha", 0 );
				mTime = 2f;
				mCaptureState = 6;
			}else{
				mSteamMaterial.SetFloat("_Alpha", mTime );
			}
		}

		if( mCaptureState == 6 ){
			mTime -= Time.deltaTime;
			if( mTime < 0 ){
				mTime = 0.0f;
				mCaptureState = 7;			
			}
		}

		// FRIDGE_FADE_IN!	
		if( mCaptureState == 7 ){
			// The plane's alpha rises from 0 to 1 at 2 per second, so the fade takes half a
			// second.
			mTime += Time.deltaTime * 2;
			
			if( mTime > 1 ){
				mTime = 1f;
				mCaptureState = 0;
				TF_Spa_BonusGame.mInstance.HideObjects(  );
			}
			
			if( !mHideFridgePlane.enabled ){
				mHideFridgePlane.enabled = true;
			}
			
			Color sColor = mHideFridgePlane.material.color;
			sColor.a = mTime;
			
			mHideFridgePlane.material.color = sColor;
		}

	}

	public float GetFadeTime(){
		return mMaxAlpha  / mFadeSpeed;
	}

	public void DoSteam(){
		mCaptureState = 1;
		mTime = 0;
		mCamera.targetTexture = mCaptureTexture;
		mHideFridgePlane.enabled = false;
		// The plane is hidden only for this render so that the snapshot excludes it.
		mCamera.Render();
		mHideFridgePlane.enabled = true;
		mCamera.targetTexture = null;
		mCaptureState = 2;
	}

	public void EndSteam(){
		mCaptureState = 5;
	}

	public Renderer mHideFridgePlane;
	public Camera mCamera;

	void OnPostRender(){   
		if (mCaptureState == 3 ||
		    mCaptureState == 4 ||
		    mCaptureState == 5 )
			FullScreenQuad(mSteamMaterial);
	}
	
	void FullScreenQuad(Material aMat){
		GL.PushMatrix();
		for(int i=0; i <aMat.passCount; i++){
			aMat.SetPass(i);
			GL.LoadOrtho();
			GL.Begin( GL.QUADS );
			GL.Color( new Color(1,1,1,1));
			GL.MultiTexCoord( 0, new Vector3( 0,0, 0) );
			GL.Vertex3( 0, 0, 0);
			GL.MultiTexCoord( 0, new Vector3( 0,1, 0) );
			GL.Vertex3( 0, 1, 0 );
			GL.MultiTexCoord( 0, new Vector3( 1,1, 0) );
			GL.Vertex3( 1, 1, 0 );
			GL.MultiTexCoord( 0, new Vector3( 1,0, 0) );
			GL.Vertex3( 1, 0, 0 );
			GL.End();
		}
		GL.PopMatrix();
	}

}
