/*
 * A component with no fields; its ShowWin method has an empty body.
 */
using UnityEngine;

[System.Serializable]
public class TF_Blooming_SeedButton : MonoBehaviour {
	public TF_Blooming_SeedButton()
	{}

	public void ShowWin(int aWin)
	{
	}
}
