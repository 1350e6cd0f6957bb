/*
 * Keeps an inspector-filled list of prefab GameObjects and publishes the most recently awakened
 * instance as The, so other scripts can look prefabs up by name.
 */
using UnityEngine;

[System.Serializable]
public class TF_Loader : MonoBehaviour
{
	[System.NonSerialized]
	public static TF_Loader The;
	public System.Collections.Generic.List<GameObject> mObjects;

	public TF_Loader ()
	{
		mObjects = new System.Collections.Generic.List<GameObject>();
	}

	public virtual void Awake ()
	{
		The = this;
	}
	
	/// <summary>
	/// Linear scan that returns the first match, or null if none matches.
	/// </summary>
	public virtual GameObject Load (string aName)
	{
		for (int lCntr=0; lCntr<mObjects.Count; lCntr++)
		{
			if (mObjects[lCntr].name==aName)
				return mObjects[lCntr];
		}
		return null;
	}
	
	public virtual void Main ()
	{
	}
}
