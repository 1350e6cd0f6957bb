/*
 * Spawns a floating text label from a prefab and animates it until it destroys itself. Both Drop
 * overloads go through Create, which picks a prefab by screen height, instantiates it and calls
 * Setup. Setup copies the text into the main and "shadow" TextMesh and starts the label at scale
 * zero in the GROW state. Update then turns the label away from the camera every frame and steps
 * it through GROW, WAIT and FADE.
 */
using UnityEngine;

[System.Serializable]
public partial class TF_DropTextMesh : MonoBehaviour
{
	float mScale;
	float mTimer;
	float mMaxScale;
	GameObject mShadow;
	bool mUpFly;
	DropTextState mState;
	
	public static TF_DropTextMesh Drop (string aText, Vector3 aPos, float aMaxScale, bool aUp)
	{
		TF_DropTextMesh lDto = TF_DropTextMesh.Create(aText, aMaxScale, aUp);
		lDto.gameObject.transform.position = aPos;
		return lDto;
	}
	
	public static TF_DropTextMesh Drop (string aText, Transform aTr, float aMaxScale, bool aUp)
	{
		TF_DropTextMesh lDto = TF_DropTextMesh.Create(aText, aMaxScale, aUp);
		lDto.gameObject.transform.parent = aTr;
		// Placed half a unit below and one unit in front of the parent's origin, in the parent's
		// local space.
		lDto.gameObject.transform.localPosition = new Vector3(0,-0.5f,1);
		Camera lCam = TF_DropTextMesh.GetMainCamera();
		// Looking at the camera position mirrored through the label points its forward axis
		// straight away from the camera, the same turn Update repeats each frame.
		lDto.gameObject.transform.LookAt(2*lDto.gameObject.transform.position-lCam.gameObject.transform.position);
		return lDto;
	}
	
	static TF_DropTextMesh Create (string aText, float aMaxScale, bool aUp)
	{
		GameObject lMeshDrop;
		// Screens taller than 768 pixels get the Retina prefab.
		if (Screen.height>768)
			lMeshDrop = TF_Loader.The.Load("DropTextMeshPrefabRetina");
		else
			lMeshDrop = TF_Loader.The.Load("DropTextMeshPrefab");
		GameObject lObj = (GameObject)GameObject.Instantiate(lMeshDrop);
		TF_DropTextMesh lDto = (TF_DropTextMesh)lObj.GetComponent(typeof(TF_DropTextMesh));
		lDto.Setup(aText, aMaxScale, aUp);
		return lDto;
	}
	
	public virtual void Setup (string aText, float aMaxScale, bool aUp)
	{
		TextMesh lText = (TextMesh)GetComponent(typeof(TextMesh));
		lText.text = aText;
		
		mShadow = TF_Common.Find("shadow", gameObject);
		TextMesh lShadowText = (TextMesh)mShadow.GetComponent(typeof(TextMesh));
		lShadowText.text = aText;
		
		if (aText=="0")
			lText.color = Color.red;
		
		mUpFly = aUp;
		mMaxScale = aMaxScale;
		mScale = 0;
		transform.localScale = mScale*Vector3.one;
		mState = DropTextState.GROW;
	}
	

	public virtual void Update ()
	{
		Camera lCam = TF_DropTextMesh.GetMainCamera();
		transform.LookAt(2*transform.position-lCam.gameObject.transform.position);
		
		if (mState==DropTextState.GROW)
		{
			// Grows 4 units per second, so a max scale of 1 is reached after 0.25 s; the overshoot
			// is clamped to mMaxScale.
			mScale += Time.deltaTime*4;
			if (mScale>=mMaxScale)
			{
				mScale = mMaxScale;
				mTimer = 0;
				mState = DropTextState.WAIT;
			}
			transform.localScale = mScale*Vector3.one;
		}
		// These checks are separate ifs rather than else-ifs, so a state entered this frame also
		// runs in the same frame.
		if (mState==DropTextState.WAIT)
		{
			mTimer += Time.deltaTime;
			if (mTimer>1)
			{
				// Reset to 1 so the fade lasts one second and mTimer doubles as the alpha, falling
				// from 1 to 0.
				mTimer = 1;
				mState = DropTextState.FADE;
			}
		}
		
		if (mState==DropTextState.FADE)
		{
			mTimer -= Time.deltaTime;
			
			if (mTimer<0)
				Object.Destroy(gameObject);
			else
			{
				if (mUpFly)
					transform.position = new Vector3(transform.position.x,transform.position.y+Time.deltaTime*1.5f,transform.position.z);
				else
					transform.position = new Vector3(transform.position.x,transform.position.y-Time.deltaTime*1.5f,transform.position.z);
					
				TextMesh lText = (TextMesh)GetComponent(typeof(TextMesh));
				lText.color = new Color(lText.color.r, lText.color.g, lText.color.b, mTimer);
								
				lText = (TextMesh)mShadow.GetComponent(typeof(TextMesh));
				lText.color = new Color(lText.color.r, lText.color.g, lText.color.b, mTimer*0.75f);
			}
		}
	}
	
	public virtual void Main ()
	{
	}
}
