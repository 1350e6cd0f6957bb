// Stand-in for the NGUI plug-in: UIPopupList, a drop-down of text items and the chosen one.
using System.Collections.Generic;
using UnityEngine;

public class UIPopupList : MonoBehaviour
{
	public List<string> items = new List<string>();

	private string mValue;

	public string value
	{
		get { return mValue; }
		set { mValue = value; }
	}
}
