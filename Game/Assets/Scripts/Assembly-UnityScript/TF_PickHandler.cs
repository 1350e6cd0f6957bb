/*
 * Each frame, for every touch that TF_Common.IsPick accepts, casts a ray from the main camera
 * through the touch point and sends OnPick to each collider it hits on layer 17, the layer
 * selected by gPickableMask.
 */
using UnityEngine;

[System.Serializable]
public class TF_PickHandler : MonoBehaviour
{
	[System.NonSerialized]
	public static int gPickableMask = 1<<17;
	
	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
		int lTouchesNum = 0;
		lTouchesNum = Input.touchCount;
		if (lTouchesNum!=0)
		{
			Ray lRay;
			lRay = default(Ray);
			for (int lCntr=0; lCntr<lTouchesNum; lCntr++)
			{
				if (TF_Common.IsPick(lCntr))
				{
					Camera lCam = TF_DropTextMesh.GetMainCamera();
					lRay = lCam.ScreenPointToRay(Input.touches[lCntr].position);
					// RaycastAll with infinite length returns every hit along the ray, not just
					// the nearest one.
					RaycastHit[] lHits = Physics.RaycastAll(lRay.origin, lRay.direction, float.PositiveInfinity, gPickableMask);
					for (int lCnt1=0; lCnt1<((System.Array)lHits).Length; lCnt1++)
					{
						lHits[lCnt1].collider.gameObject.SendMessage("OnPick", SendMessageOptions.DontRequireReceiver);
					}
				}
			}
		}
	}
	
	public virtual void Main ()
	{
	}
}
