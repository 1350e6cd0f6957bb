/*
 * Drives the main menu. Start checks NetworkObserver.Instance to choose local or server mode, sets
 * the quest label and hides the loading panel. It then parks the slots panel off screen and slides
 * it back in. A game button passes its numeric name as a level number. The panel slides out, the
 * loading panel scales up, and the matching scene loads.
 */
using UnityEngine;
using System.Collections;
using Melnomex.Client.Core.Connection;

public class MainMenuGui : MonoBehaviour
{


	/// <summary>
	/// Set in Awake and cleared in OnDestroy. The static MenuPanelsComeIn reads it, so a menu must
	/// exist when it is called.
	/// </summary>
	public static MainMenuGui mInstance = null;
	public static bool mIsLocalServer;
				
	public UIAtlas myAtlas;
	public GameObject myUIFont;

	public UIPanel mPanelLoading;
	public UIPanel mPanelBottomLeft;
	public UIPanel mPanelSlots;
	public UILabel mLabQuestNumber;
	private int	mQuestNumber = 0;
	public UIButton mBtnLeft;
	public UIButton mBtnRight;
	/// <summary>
	/// Level n loads mGameName[n-1], so button "3" loads "neon". There are 12 names.
	/// </summary>
	string[] mGameName   ={"amazonia", "cats","neon", "treasure", "pastryking", "coctail",		"garden", "easter", "dragon", "irish", "hansel", "spa"};
	
	private float mBottomPlus = 0;
		
	
	void OnGUI()
	{
		
	}
		
			
	GameObject CreateGo(GameObject aParent, string aName)
	{
		// Parents the new object to aParent with zero local position, unit scale and the GameUI
		// layer.
		return new GameObject() {
			transform = { parent = aParent.transform, localPosition = new Vector3(0,0,0), localScale = new Vector3(1,1,1)},
			name = aName, layer = Layer.GameUI
		};
	}
	

	void OnDestroy()
	{
		mInstance = null;
	}
	
	void FreeMemory()
	{
		// Runs a collection first, so managed references that are freed can let
		// Resources.UnloadUnusedAssets release their assets.
		System.GC.Collect();  
		Resources.UnloadUnusedAssets();					
	}
			

	
	void Awake()
	{
		Application.targetFrameRate = 60;

		mInstance = this;
	}
	
	
	void Start ()
	{
		FreeMemory();

		// game system init
		if( NetworkObserver.Instance == null )
		{
			Debug.Log("Local gui menu start");

			UserData.SetDefaultValue();

			mIsLocalServer = true;
			mQuestNumber = 6;
			mBtnLeft.gameObject.SetActive(true);
			mBtnRight.gameObject.SetActive(true);
		}
		else {
			Debug.Log("server gui menu start");

			mIsLocalServer = false;
			mBtnLeft.gameObject.SetActive(false);
			mBtnRight.gameObject.SetActive(false);
		}

		mLabQuestNumber.text = "" + mQuestNumber;
				
		// Scale zero hides the loading panel until a tween scales it back to 1.
		mPanelLoading.gameObject.transform.localScale = Vector3.zero;
		MenuPanelsComeOut (true);
		
		// On a 4:3 screen 4/3/(4/3)-1 is 0, giving 0. On 16:9, 0.75-1=-0.25, and times -560 gives
		// 140.
		mBottomPlus = 0 + ( 4f/3f/(Screen.width/(float)Screen.height) - 1 )  * -560f;
		
		if( mBottomPlus < 1 ) {
			mBottomPlus = 0;
		}

		mBottomPlus = 0;
		
		mPanelBottomLeft.gameObject.transform.localPosition = new Vector3(mBottomPlus, 0, 0);
		
		MenuPanelsComeIn (false);
	}
	
		
	void GetDataFromUser()
	{
			
	}
		

	/// <summary>
	/// With aNow the slots jump to x 850 at once. Otherwise a coroutine tweens them there and may
	/// load a scene for aLevel.
	/// </summary>
	void MenuPanelsComeOut( bool aNow = true, int aLevel = 0)
	{
		
		if (aNow) {
			mPanelSlots.gameObject.transform.localPosition = new Vector3(850,15,0);
		}
		else {
			StartCoroutine( MenuPanelsSlowlyComeOut (aLevel));
		}
		mInstance.GetDataFromUser();

	}

	public static void MenuPanelsComeIn(  bool aNow)
	{
		if (aNow) {
			mInstance.mPanelSlots.gameObject.transform.localPosition = new Vector3(-mInstance.mBottomPlus,15,0);
		}
		else {
			mInstance.StartCoroutine( mInstance.MenuPanelsSlowlyComeIn());
		}
		mInstance.GetDataFromUser();
	}
	
	const float mTweenTime = 0.4f;
	const float mZpos = 0f;
	IEnumerator MenuPanelsSlowlyComeOut(int aLevel)
	{
		float mDelay = 0.1f;
						
		TweenPosition.Begin(mPanelSlots.gameObject, mTweenTime, new Vector3(850,mPanelSlots.gameObject.transform.localPosition.y,0));
		
		// Levels 1–99 are slot games, and 101 and 102 are the two meta-game scenes. Any other
		// value only slides the panel out.
		if(0< aLevel && aLevel< 100)
		{
			TweenScale.Begin(mPanelLoading.gameObject, mTweenTime, new Vector3(1,1,1));

			// Waits 0.5 seconds so the 0.4 second loading-panel tween finishes before the scene
			// changes.
			yield return new WaitForSeconds(0.5f);
			
			Application.LoadLevel(mGameName[aLevel-1]);
		}
		else if(aLevel==101 || aLevel==102)
		{
		
		TweenScale.Begin(mPanelLoading.gameObject, mTweenTime, new Vector3(1,1,1)).method = UITweener.Method.Linear;

		yield return new WaitForSeconds(0.5f);
		
		if(aLevel==101){
			Application.LoadLevel("metaGame");}
		else{
			Application.LoadLevel("metaGame2");
		}
			

		}yield return new WaitForSeconds(0.1f);
		
		
	}
	
	IEnumerator MenuPanelsSlowlyComeIn()
	{
	
		yield return new WaitForSeconds(0.2f);

		float mDelay = 0.1f;
		

		
		// Slides the slots back to x -mBottomPlus and keeps their current y.
		TweenPosition.Begin(mPanelSlots.gameObject, mTweenTime, new Vector3(-mBottomPlus,mPanelSlots.gameObject.transform.localPosition.y,0));
		
		float mScale = 0.5f;
				
		yield return new WaitForSeconds(mTweenTime);
		
		mInstance.GetDataFromUser();
				
		
	}
	
	
	void Update ()
{

}

		
		
		

	void OnNetManLoginAsGuestCallback( bool aSuccesfull)
	{
		if( aSuccesfull == false) {
			
		}
		else {
		}
	}
	
	
	public void OnClickGamesStart()
	{
		// The button's name has to be an integer string such as "3". Otherwise int.Parse throws
		// FormatException.
		int wn = int.Parse( UIButton.current.name);
	
		
		MenuPanelsComeOut( false, wn);
		
	}

	public void OnClickQuestLeft()
	{
		if (mIsLocalServer == false)
			return;


	}
	
	public void OnClickQuestRight()
	{
		if (mIsLocalServer == false)
			return;
	}

	public void OnClickMetaGame()
	{
		// Shows the loading panel at once. The "metaGame" scene loads here only when there is no
		// network observer.
		mPanelLoading.gameObject.transform.localScale = Vector3.one;
		NGUITools.BringForward(mPanelLoading.gameObject);
		
		if (NetworkObserver.Instance != null)
		{
		} else
		{
			Application.LoadLevel("metaGame");
		}
	}

	
	public void OnClickMetaGame2()
	{
		// 102 selects the "metaGame2" scene after the slide-out.
		MenuPanelsComeOut( false, 102);
		
	}

}
