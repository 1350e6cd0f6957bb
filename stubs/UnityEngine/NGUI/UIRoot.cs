// Stand-in for the NGUI plug-in: UIRoot, the top of an NGUI tree; its UI units are pixels scaled to activeHeight.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	private int mActiveHeight;

	// Virtual screen height in UI units; 0 (unset) means the real screen height.
	public int activeHeight
	{
		get { return mActiveHeight > 0 ? mActiveHeight : Screen.height; }
		set { mActiveHeight = value; }
	}

	// UI units per screen pixel.
	public float pixelSizeAdjustment
	{
		get { return Screen.height > 0 ? (float)activeHeight / Screen.height : 1f; }
	}
}
