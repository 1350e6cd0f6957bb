using UnityEngine;

public static class TF_Common
{
	// finds a child (at any depth) of aRoot by name
	public static GameObject Find (string aName, GameObject aRoot)
	{
		// Searches depth first and returns the first match in child order. aRoot itself never
		// matches.
		GameObject lRes = FindReq(aName, aRoot.transform);
		if (lRes==null)
		{
			// A name containing "/" never equals a child name. Transform.Find still resolves it as
			// a path.
			Transform lTr = aRoot.transform.Find(aName);
			if (lTr!=null)
				lRes = lTr.gameObject;
		}
		return lRes;
	}
	
	static GameObject FindReq (string aName, Transform aTr)
	{
		foreach (Transform lChild in aTr)
		{
			if (lChild.name==aName)
				return lChild.gameObject;
			GameObject lRes = FindReq(aName, lChild);
			if (lRes!=null)
				return lRes;
		}
		return null;
	}
	
	// start velocity of a body thrown from aFrom that lands at aTo after aTime under gravity
	public static Vector3 CalcThrowSpeed (Vector3 aFrom, Vector3 aTo, float aTime)
	{
		// From aTo = aFrom + v·t + g·t²/2. An aTime of 0 divides by zero.
		return (aTo-aFrom)/aTime - Physics.gravity*(aTime*0.5f);
	}
	
	// touch aTouchIndex has just begun (a new tap)
	public static bool IsPick (int aTouchIndex)
	{
		return Input.GetTouch(aTouchIndex).phase==TouchPhase.Began;
	}
	
	/// <summary>
	/// Sets the layer on aObj and every descendant.
	/// </summary>
	public static void SetLayerReq (GameObject aObj, int aLayer)
	{
		aObj.layer = aLayer;
		foreach (Transform lChild in aObj.transform)
			SetLayerReq(lChild.gameObject, aLayer);
	}
}
