/*
 * Spawns a small coin or XP icon under the bottom GUI and flies it along an iTween path to the
 * object named "sprBoostFlyingLittleEndPos", growing from zero scale on the way. Any earlier
 * object held in BottomGui.mInstance.mGoBoostFlyingLittle is destroyed first. The new object is
 * returned and is not stored there by this method.
 */
using UnityEngine;

public class BoostFlyingLittleAnimation : MonoBehaviour 
{
	public static GameObject BoostFlyingLittleCreate(Vector3 aPosStart,int type)
	{
		if (BottomGui.mInstance.mGoBoostFlyingLittle != null)
		{
			Destroy(BottomGui.mInstance.mGoBoostFlyingLittle);
		}
		GameObject prefab = MyTools.GetResource ("Prefabs/BoostFlyingLittle", typeof(GameObject)) as GameObject;
		GameObject goBoostFlyingLittle = MyTools.AddChild (BottomGui.mInstance.gameObject, prefab);
		goBoostFlyingLittle.name = "goBoostFlyingLittle";

		// Type 0 gives the coin sprite at 50x50; any other value gives the XP icon at 49x37.
		if(type == 0){ // coin mjesto free coina
			goBoostFlyingLittle.GetComponent<UISprite>().spriteName = "sky_coin_small";
			goBoostFlyingLittle.GetComponent<UISprite>().SetDimensions(50,50);
		}
		else{ // xp izmjena
			goBoostFlyingLittle.GetComponent<UISprite>().spriteName = "XPicon";
			goBoostFlyingLittle.GetComponent<UISprite>().SetDimensions(49,37);
		}

		MyTools.AddChildPrefab (goBoostFlyingLittle, "StarsTrail",-1,true);
		goBoostFlyingLittle.transform.localPosition = aPosStart;
		// Starts at zero scale so ScaleTo grows it to 1 over 0.8 s while the 1 s move runs.
		goBoostFlyingLittle.transform.localScale = Vector3.zero;
		NGUITools.BringForward(goBoostFlyingLittle.gameObject);

		GameObject goBoostToGoTo = GameObject.Find("sprBoostFlyingLittleEndPos");
		Vector3 pos1 = goBoostToGoTo.gameObject.transform.position;

		float lScale = 1.0f;

		iTween.ScaleTo(goBoostFlyingLittle.transform.gameObject,
			           iTween.Hash("x",lScale,"y",lScale,"z",lScale,
			            "time", 0.8f,"easetype",iTween.EaseType.easeInOutSine,"islocal",true));

		// Goes right to the midpoint plus 0.3, up 0.3, left 0.3, down, then to the target, making
		// a small loop. For start x 0 and end x 2, the x values are 0, 1.3, 1.3, 1, 1, 2.
		Vector3[] path = new Vector3[6];
		path[0] = new Vector3(goBoostFlyingLittle.transform.localPosition.x, goBoostFlyingLittle.transform.localPosition.y, goBoostFlyingLittle.transform.localPosition.z);
		path[1] = new Vector3((goBoostFlyingLittle.transform.localPosition.x + pos1.x)/2+0.3f, goBoostFlyingLittle.transform.localPosition.y, goBoostFlyingLittle.transform.localPosition.z);
		path[2] = new Vector3((goBoostFlyingLittle.transform.localPosition.x + pos1.x)/2+0.3f, goBoostFlyingLittle.transform.localPosition.y+0.3f, goBoostFlyingLittle.transform.localPosition.z);
		path[3] = new Vector3((goBoostFlyingLittle.transform.localPosition.x + pos1.x)/2, goBoostFlyingLittle.transform.localPosition.y+0.3f, goBoostFlyingLittle.transform.localPosition.z);
		path[4] = new Vector3((goBoostFlyingLittle.transform.localPosition.x + pos1.x)/2, goBoostFlyingLittle.transform.localPosition.y, goBoostFlyingLittle.transform.localPosition.z);
		path[5] = new Vector3(pos1.x, pos1.y, pos1.z);

		iTween.MoveTo(goBoostFlyingLittle.transform.gameObject,
		              iTween.Hash("path", path, "time",1.0f,"easetype", iTween.EaseType.linear, "islocal", false,"movetopath",false));

		return goBoostFlyingLittle;
	}
}
