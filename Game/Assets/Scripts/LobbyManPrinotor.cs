/*
 * Keeps the tutorial progress flags and shows tutorial popups. The server's flags arrive through
 * SetValues. Playing a tutorial sets its flag to 1 and sends the whole dictionary back through
 * TutorialServiceHandler. It then spawns the tutorial prefab into the static goTut. While goTut
 * exists, Update keeps it in front and closes any modal panel on top. Awake registers the
 * instance, and Start resets the shared statics.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

using Melnomex.Client.Core.GUI;
using Melnomex.Client.Core.Context;
using Melnomex.Client.Core.RTP.Base;
using Melnomex.Client.Core.Events;
using Melnomex.Client.Core.Config;

using Melnomex.RTP;
using Melnomex;

public class TutorialManagerPrinotor : MonoBehaviour
{
	/// <summary>
	/// Set in Awake and cleared in OnDestroy.
	/// </summary>
	public static TutorialManagerPrinotor mInstance;
	public static bool isLocalServer = false;
	public static bool mMapBlockForTutorial = false;
	// tutorial state keys
	public static List<string> TutorialID = new List<string>{
		"tf_tutorial_big_debut_complete", 	//0
		"tf_tutorial_map",					//1
		"tf_tutorial_quest_1_highlight_bet_lines", 	//2
		"tf_tutorial_boosts",				//3
		"tf_tutorial_using_the_boost",		//4
		"tf_tutorial_when_first_boost_runs_out",	//5
	};
	/// <summary>
	/// Keyed by the TutorialID strings. Values written here are 0 (not seen) or 1 (seen). SetValues
	/// swaps in the server's dictionary, so every later write and save goes to that object.
	/// </summary>
	public static Dictionary<string, object> TutorialState = new Dictionary<string, object>();
	/// <summary>
	/// When true, showing the lobby also shows the map spinner and starts MapStartForTutorial.
	/// </summary>
	public bool mMapTutorialWatcher = false;


	public enum TutorialManState
	{
		NOP = 0,				// nothing to do 
		DetectLobby, 		
		DetectFromGame,		
		DetectQuest3End
	}
	
	
	public TutorialManState mState;
	
	float mCnt = 0.0f;
	float mTimeEnd = 0;

	
	
	/// <summary>
	/// The single live tutorial popup. While it is set, Update pulls it forward every frame.
	/// </summary>
	public static GameObject goTut = null;

	public static bool  mNoMoreTutorialNever= false;	// be true if we done tutorial for once
	
	/// <summary>
	/// Start calls this, so each new manager resets these static flags. Local mode stays off unless
	/// a caller passes true.
	/// </summary>
	public static void InitDatas( bool aIsLocal = false)
	{
		mNoMoreTutorialNever = false;
		goTut = null;
		isLocalServer = aIsLocal;
		mMapBlockForTutorial = false;
		LobbyMapGuiTouch.mMapBlockForTutorial = false;
	}

	
	void Awake()
	{
		mInstance = this;
	}
	
	void Start ()
	{
		mState = TutorialManState.NOP;
		InitDatas();
	}
	
	
// this function will be occured when get tutorial state from server
	public static void SetValues(Dictionary<string, object> aValues)
	{
		TutorialState = aValues;

		foreach( KeyValuePair<string ,object> dictTmp in TutorialState )
		{
		}
	}
	
	
	public static void DebugDeleteTutorialState()
	{
		for( int ii = 0; ii < TutorialID.Count; ii++)
		{
			// Assigning through the indexer adds any missing key, so every TutorialID ends up
			// present with value 0.
			TutorialState[ TutorialID[ii] ] = 0;
		}
		
		Dictionary<string, object> dictData = new Dictionary<string, object>();
		
		// This points to the same dictionary as TutorialState, not a copy. The freshly created one
		// above is dropped.
		dictData = TutorialState;
		
		TutorialServiceHandler tsHandler = ContextResolver.Resolve<NetworkService>().FindServiceHandler<TutorialServiceHandler>();
		tsHandler.SaveTutorialState (dictData);
	}

	public void SetLobbyHandler()
	{
		// HandleLobbyShow runs on each LobbyPanelWillShow event from now on.
		OWEventManager.Instance.AddListener (OWEventType.LobbyPanelWillShow, HandleLobbyShow);
	}
	
	private void HandleLobbyShow(OWEvent ev, object arg)
	{
		if( mMapTutorialWatcher ) {
			ContextResolver.Resolve<GUIManager>().ShowSpinner (true, Panels.LobbyMap);
			StartCoroutine( MapStartForTutorial() );
		}
	}
	
	IEnumerator MapStartForTutorial()
	{
		// The coroutine only waits 0.8 seconds after the spinner is shown.
		yield return new WaitForSeconds (0.8f);
	}
	

	void Update ()
	{
		if (goTut != null)
		{
			NGUITools.BringForward(goTut);
		
			// Closes the top modal panel each frame while a tutorial exists, so no modal stays
			// over it.
			if (ContextResolver.Resolve<GUIManager> ().TopMostModalPanel () != null)
				ContextResolver.Resolve<GUIManager> ().RemoveTopModalPanel (true, null);
		}
	}

	
	public static void TutorialOnDestroy()
	{
		if( goTut != null)
		{
			GameObject.Destroy(goTut);
		}
	}
	
	/// <summary>
	/// aId has no "tf_" prefix. For example, "tutorial_map" sets "tf_tutorial_map" to 1 and saves.
	/// An id without a matching key still shows the popup but saves nothing.
	/// </summary>
	void TutorialPlay(GameObject aReceiver, string aId)
	{
		if( TutorialState.ContainsKey( "tf_" + aId ) )
		{
			TutorialState[ "tf_" + aId ] = 1;
			
			Dictionary<string, object> dictData = new Dictionary<string, object>();
			
			dictData = TutorialState;
			
			TutorialServiceHandler tsHandler = ContextResolver.Resolve<NetworkService>().FindServiceHandler<TutorialServiceHandler>();
			tsHandler.SaveTutorialState (dictData);
		}
		
		// Destroys the previous popup before goTut is reassigned, so only one exists at a time.
		TutorialOnDestroy();

		
		// The map tutorial is parented under "UI Root". Every other id goes under the player menu
		// camera and is brought forward.
		if (string.Equals (aId, "tutorial_map"))
		{

			goTut = MyTools.AddChildPrefab( GameObject.Find("UI Root"), "Prefabs/TutorialPrefab");

		}

		else	
		{
			GameObject goPrefabTut = MyTools.GetResource("Prefabs/TutorialPrefab",typeof(GameObject)) as GameObject;
			
			GameObject goPlayerMenuCamera = GameObject.FindWithTag (ContextResolver.Resolve<Constants> ().PLAYER_MENU_CAMERA);
			
			goTut = NGUITools.AddChild (goPlayerMenuCamera, goPrefabTut);
			NGUITools.BringForward( goTut );
		}
		
		// A null receiver falls back to this manager's GameObject.
		if (aReceiver == null)
		{
			aReceiver = gameObject;
		}

		goTut.GetComponent<TutorialManPrefab>().TutorialPanelInit(aReceiver, aId);
	}

	/// <summary>
	/// This has to be run with StartCoroutine. It waits aDelay seconds and then calls TutorialPlay.
	/// </summary>
	public IEnumerator TutorialPlayDelay(GameObject aReceiver, string aId, float aDelay)

	{
		yield return new WaitForSeconds(aDelay);

		TutorialPlay( aReceiver, aId);
	}
	
	
	public bool IsNeedTutorial(string aId)
	{
		return false;
	}
	
	
	/// <summary>
	/// Marks every TutorialID as seen (1) and saves the whole dictionary to the server.
	/// </summary>
	public void NotNeedMoreTutorial()
	{
		for( int ii = 0; ii < TutorialID.Count; ii++)
		{
			TutorialState[ TutorialID[ii] ] = 1;
		}
		
		Dictionary<string, object> dictData = new Dictionary<string, object>();
		
		dictData = TutorialState;
		
		TutorialServiceHandler tsHandler = ContextResolver.Resolve<NetworkService>().FindServiceHandler<TutorialServiceHandler>();
		tsHandler.SaveTutorialState (dictData);
	}
	
	
	void OnDestroy()
	{
		mInstance = null;
	}
	
}
