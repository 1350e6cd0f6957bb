/*
 * Init loads one prefab per LocalServer.mSymbols entry, in symbol order. GetModel then hands out
 * fresh clones by symbol index.
 */
using UnityEngine;
using System.Collections.Generic;


public class SymbolHelper3D : MonoBehaviour {

	public static SymbolHelper3D The;

	void Awake () 
	{
		The = this;
	}

    private List<GameObject> g3DSymbols = new List<GameObject>();

	public void Init()
    {
        for (int i = 0; i < LocalServer.mSymbols.Length; i++)
        {
            GameObject gO = MyTools.GetResource(LocalServer.mSymbols[i].mId, typeof(GameObject)) as GameObject;

            if (gO != null)
            {
                g3DSymbols.Add(gO);
            }
            else
            {
                // A null placeholder keeps list positions aligned with symbol indices when a
                // resource fails to load.
                g3DSymbols.Add(null);
            }

        }
    }

    /// <summary>
    /// Returns a new clone, or null when the index is past the list or that symbol did not load.
    /// </summary>
    public GameObject GetModel(int aIndex)
    {
        if (aIndex < g3DSymbols.Count && g3DSymbols[aIndex] != null)
        {
            return Instantiate(g3DSymbols[aIndex]) as GameObject;
        }

        return null;
    }
}
