/*
 * Holds the alternative placements for one hidden object as child objects. Awake collects the
 * children, hides them, turns off their colliders and adds ColliderClicked to each. SetStartData
 * shows one child at random, tags it with the slot id and receiver, and returns it. Each child
 * must carry a Collider.
 */
using System.Collections.Generic;
using UnityEngine;

public class GenHiddenObject : MonoBehaviour 
{
	public string myName;
	public float myLabelPlusX;
	public float myLabelPlusY;
	
	int myId;
	GameObject mReceiver;
	int myActObjectIndex;
	
	public List<GameObject> myObjects = new List<GameObject>();

	void Awake () 
	{
		myObjects = new List<GameObject>();
		
		int count = gameObject.transform.childCount;
		for (int i = 0; i < count; i++) 
		{
			Transform tran = gameObject.transform.GetChild(i);
			myObjects.Add(tran.gameObject);
			tran.GetComponent<Collider>().enabled = false;
			tran.gameObject.SetActive(false);
		}
		
		for (int i = 0; i < myObjects.Count; i++) 
		{
			myObjects[i].AddComponent<ColliderClicked>();
		}
	}
	
	public void ClearObjects()
	{
		for (int i = 0; i < myObjects.Count; i++) 
		{
			myObjects[i].GetComponent<Collider>().enabled = false;
			myObjects[i].SetActive(false);
		}
		
	}
	
	public GameObject SetStartData(int aId, GameObject aReciever)
	{
		GameObject rez = null;
		
		myId = aId;
		mReceiver = aReciever;
		
		ClearObjects();
		
		if(myObjects.Count > 0)
		{
			// One of the children is chosen at random each round, so the object can appear in a
			// different spot each time.
			myActObjectIndex = Random.Range(0, myObjects.Count);
			myObjects[myActObjectIndex].SetActive(true);
			myObjects[myActObjectIndex].GetComponent<Collider>().enabled = true;
			myObjects[myActObjectIndex].GetComponent<ColliderClicked>().Id = aId;
			myObjects[myActObjectIndex].GetComponent<ColliderClicked>().Receiver = aReciever;

			rez = myObjects[myActObjectIndex];
		}
		
		// Returns null when the object has no children.
		return rez;
	}
	
}
