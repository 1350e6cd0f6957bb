using UnityEngine;

/// <summary>
/// Enables ActiveCount randomly picked Roots and disables the rest each time the object is enabled.
/// </summary>
public class RandomSwitch : MonoBehaviour {

	public System.Collections.Generic.List<GameObject> Roots;
	public int ActiveCount=1;

	void OnEnable () {
		int i;
		
		System.Collections.Generic.List<GameObject> Actives=new System.Collections.Generic.List<GameObject> ();
		// Make a new list by copying all
		// we don't remove from the original
		// whatever is left will become inactive
		System.Collections.Generic.List<GameObject> Source=
			new System.Collections.Generic.List<GameObject> (Roots);
		// select n random object
		for (i=0;i<ActiveCount;++i) {
			// Integer Random.Range excludes the upper bound, so Ndx is always a valid index into
			// Source.
			int Ndx=Random.Range (0,Source.Count);
			Actives.Add (Source[Ndx]);
			Source.RemoveAt (Ndx);
			// Stops once every root is picked, so a larger ActiveCount activates them all.
			if (Source.Count<1)
				break;
		}
		// make the chosen ones visible
		for (i=0;i<Actives.Count;++i) {
			Actives[i].SetActive (true);
		}
		// make the rest invisible
		for (i=0;i<Source.Count;++i) {
			Source[i].SetActive (false);
		}
	}
}
