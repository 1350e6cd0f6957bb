/*
 * Finds tutorial UI objects by walking fixed name paths through the scene hierarchy, and reads
 * their position and collider box or sends them a click. A ButtonName value is used as an index
 * into Path_Array, so the enum and the array must list the paths in the same order. The first name
 * of a path is looked up with GameObject.Find, and each later name under the previous match.
 */
using UnityEngine;

public class TutoFix
{
	static readonly string[] Path_Root = 
		{       
			 "PlayerMenu(Clone)",
		     "Camera"
		};

	static readonly string[] Path_GigsButton = 
		{       
			"Required CasinoWrapper Objects",
			  "UI Root (2D)", 
			  "Camera", 
			  "LeftAnchor",
			  "MapIntro(Clone)",
			  "ButtonGigs"
			};	

	static readonly string[] Path_AmazoniaButton = 
		{ 
            "Required CasinoWrapper Objects", 
             "UI Root (2D)",
            "Camera", 
             "TopRightAnchor",
             "SlotsSelector(Clone)",
             "Slot-List",
             "Panel-Drag",
             "Tabel",
            "Item-0000"
            }; 
						
	static readonly string[] Path_SpinButton = 
		 { 
			"UI Root",
			"Camera",
			"BottomGui",
			"BottomPrefab",
			"AnchorBottom",
			"btnSpin"
			};
			
	static readonly string[] Path_RootGame = 
		{       
				"UI Root",
				"Camera"
		};
						
	static readonly string[] Path_MapButton = 
		{       
			"Required CasinoWrapper Objects",
			  "UI Root (2D)", 
			  "Camera", 
			  "LeftAnchor",
			  "MapIntro(Clone)"
			};

	static readonly string[] Path_BoostButton = 
		{          
			    "UI Root",
				"Camera",
				"BottomGui",
				"BottomPrefab",
				"AnchorBottom",
				"btnBoosts"
		};

	static readonly string[] Path_BoostPanelButton = 
		{          
			"UI Root",
				"Camera",
				"BottomGui",
				"BottomPrefab",
				"AnchorBottom",
				"panelBoosts",
				"PWP_Root",
				"BoostsPanelCoins(Clone)",
				"Prefabs/BoostsSubPanelCoins0"
		};
						
	/// <summary>
	/// The order must match ButtonName, because FindButton indexes this array with the enum's
	/// integer value.
	/// </summary>
	static readonly string[][] Path_Array = 
		{ 
			Path_Root,
			Path_GigsButton,
			Path_AmazoniaButton,
			Path_SpinButton,
			Path_RootGame,
			Path_MapButton,
			Path_BoostButton,
			Path_BoostPanelButton
						};
	
	public enum ButtonName
		{
		Root=0,
		Gigs,
		Amazonia,
		SpinButton,
		RootGame,
		MapButton,
		BoostButton,
		BoostPanelButton,
	}
	
	static public GameObject FindButton(ButtonName aButtonName)
	{
		return FindButton(Path_Array[(int)aButtonName]);
	}	

	static GameObject FindButton(string[] aPath)
	{
    	GameObject bRet = null;

		// After any name is not found, bRet stays null and the remaining names are skipped.
		for(int i=0;i<aPath.Length;i++)
		{
			if(i==0)
			{
				bRet = GameObject.Find(aPath[i]);
			}
			else
				if(bRet!=null)
			{
				bRet = MyTools.FindObjectReq(bRet,aPath[i]);
			}
		}
	
		if(bRet==null)	
		{
			Debug.Log(" > > > > Tutorial Button NOT found < < < < " + aPath);
		}

		return bRet;	
	}
	
	// Reads the button's position, size and corner information...
	// Return value : Succesfull
	static public bool GetButtonInfo(GameObject aButtonObj,ref Vector3 aPosition,ref Vector2 aSize,ref Vector2 aCenter)
	{
		UIButton bButton = aButtonObj.GetComponent<UIButton>();
		if(bButton!=null)
		{
			aPosition = aButtonObj.transform.position;
			
			BoxCollider bBC = aButtonObj.GetComponent<BoxCollider>();
			if(bBC != null)
			{
				aSize.x = bBC.size.x;
				aSize.y = bBC.size.y;
				aCenter.x = bBC.center.x;
				aCenter.y = bBC.center.y;
				return true;
			}	
		}
		
		return false;	
	}	
	
	static public bool GetButtonLocalPosition(GameObject aButtonObj,ref Vector3 aPosition)
	{
		UIButton bButton = aButtonObj.GetComponent<UIButton>();
		if(bButton!=null)
		{
			aPosition = aButtonObj.transform.localPosition;
			return true;
		}
		return false;
	}
	
	
	/// <summary>
	/// Only objects carrying a UIButton get the "OnClick" message, which imitates a press for the
	/// tutorial.
	/// </summary>
	static public bool ActivateButton(GameObject aButtonObj)
	{
		UIButton bButton = aButtonObj.GetComponent<UIButton>();
		if(bButton!=null)
		{
			aButtonObj.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
			return true;
		}
		
		return false;	
	}
}
