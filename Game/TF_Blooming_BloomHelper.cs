using UnityEngine;
using System.Collections.Generic ;

// Sends bloom trails from the win to the closed flowers of the garden; a flower is free again when it closes.
[System.Serializable]
public class TF_Blooming_BloomHelper : MonoBehaviour {
	static public TF_Blooming_BloomHelper The ;
	public List<GameObject> mFlowers = new List<GameObject>() ;
	public GameObject mTrailRes ;
	List<GameObject> mClosedFlowers = new List<GameObject>() ;

	void Awake()
	{
		The = this ;
		// Every flower starts out closed and free to receive a trail.
		mClosedFlowers.AddRange(mFlowers) ;
	}

	// game: one trail for each winning line
	public void Bloom(int aCount)
	{
		// Stops early once no flower is closed, so extra lines get no trail. Each picked flower
		// leaves the list, so two trails never share one.
		for(int i = 0 ; i < aCount && mClosedFlowers.Count != 0 ; i ++)
		{
			int idx = Random.Range(0, mClosedFlowers.Count) ;
			GameObject flower = mClosedFlowers[idx] ;
			mClosedFlowers.RemoveAt(idx) ;
			GameObject trail = (GameObject)Instantiate(mTrailRes) ;
			trail.transform.position = transform.position ;
			trail.GetComponent<TF_Blooming_BloomTrail>().SetFlower(this, flower) ;
		}
	}

	// a trail reached its flower
	public void Bloom(GameObject aFlower, bool aGameStart, bool aSilent)
	{
		aFlower.GetComponent<TF_Blooming_Flower>().Open(aGameStart, aSilent) ;
	}

	public void Close(GameObject aFlower)
	{
		// The guard keeps a flower from being listed twice if it closes again.
		if(!mClosedFlowers.Contains(aFlower))
			mClosedFlowers.Add(aFlower) ;
	}
}
