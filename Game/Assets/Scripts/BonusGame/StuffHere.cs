/*
 * StartStuffHere passes each entry of elements to MyTools.AddChild with location as the parent,
 * and does nothing when location is null.
 */
using UnityEngine;

public class StuffHere : MonoBehaviour {
	public int myId;
	public GameObject location;
	public GameObject[] elements;

	// Use this for initialization
	void Start () {
	}
	
	public void StartStuffHere () {
		if (location!=null)
		{
			for (int i=0; i < elements.Length; i++)
			{
				MyTools.AddChild(location, elements[i]);
			}
		}
	}
}
