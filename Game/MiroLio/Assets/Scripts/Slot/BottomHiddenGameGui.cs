/*
 * Drives the bottom bar of a timed hidden-object round. BottomGuiInit fills the object slots with
 * names and styles them from BottomGui's atlas. It then slides the bar in and starts a coroutine
 * that hides the normal bottom bar. The countdown only runs after SetIsTimeCount(true): Update
 * then ticks it down and notifies the receiver once when time runs out, and MyTimeDismiss can cut
 * time meanwhile. OneObjectFind marks a found slot, and BottomGuiEnd restores the normal bar and
 * destroys this object. BottomGui.mInstance must exist before BottomGuiInit, since its atlas and
 * anchor are used throughout.
 */
using System.Collections;
using UnityEngine;

public class BottomHiddenGameGui : MonoBehaviour
{
	//--------------------------------------------------------------------------
	public static BottomHiddenGameGui mInstance;
	public GameObject AnchorBottom;
	public UISprite sprBg;
	public UISprite sprTimeBg;
	public UILabel labTime;
	public UISprite[] sprObjectsBg;
	public UILabel[] labObjects;
	public UISprite[] sprObjectsPipa;

	private GameObject mReceiver;
	/// <summary>
	/// Room index passed back with the HiddenGameOver message; it is -1 when the caller gives none.
	/// </summary>
	public int mActiceHiddenRoom;

	private bool mIsTimeCount;
	private float mTime;
	/// <summary>
	/// Time left as recorded by the last MyTimeDismiss call; BottomGuiInit resets it to 0.
	/// </summary>
	private float mDismissTime;

	//--------------------------------------------------------------------------
	void OnDestroy ()
	{
		mInstance = null;
	}
	//--------------------------------------------------------------------------
	// Use this for initialization
	void Start ()
	{
		mInstance = this;
		if (BottomGui.mInstance != null) {
			// Copies the main bottom bar's scale so both bars match on screen.
			AnchorBottom.transform.localScale = BottomGui.mInstance.AnchorBottom.transform.localScale;
		}
	}
	//--------------------------------------------------------------------------
	public void BottomGuiInit (string[] aStringNames, float aTime = 30, GameObject aReceiver = null, int aActiveHiddenRoom = -1)
	{
		mReceiver = aReceiver;
		mActiceHiddenRoom = aActiveHiddenRoom;

		// 底部幫底
		sprTimeBg.atlas = BottomGui.mInstance.myAtlas;
		sprTimeBg.spriteName = "bonus_time";
		// 底部背景
		sprBg.atlas = BottomGui.mInstance.myAtlas;
		sprBg.spriteName = "foot";


		// Labels and mark sprites are looked up by child name for each slot: slot i has children
		// "labObj{i+1}" and "sprPipa{i+1}", so slot 0 uses labObj1 and sprPipa1.
		labObjects = new UILabel[sprObjectsBg.Length];
		sprObjectsPipa = new UISprite[sprObjectsBg.Length];
		for (int i = 0; i < sprObjectsBg.Length; i++) {
			labObjects [i] = MyTools.FindObjectReq (sprObjectsBg [i].gameObject, "labObj" + (i + 1)).GetComponent<UILabel> ();
			sprObjectsPipa [i] = MyTools.FindObjectReq (sprObjectsBg [i].gameObject, "sprPipa" + (i + 1)).GetComponent<UISprite> ();
			sprObjectsPipa [i].atlas = BottomGui.mInstance.myAtlas;
			sprObjectsPipa [i].spriteName = "bonus_pipa";
			sprObjectsBg [i].atlas = BottomGui.mInstance.myAtlas;
			sprObjectsBg [i].spriteName = "bonus_button_n";
			// Marks start at zero scale and are grown to full size by OneObjectFind.
			sprObjectsPipa [i].gameObject.transform.localScale = Vector3.zero;
		}
		// aStringNames must not be longer than sprObjectsBg; slots past its end get empty text in
		// the next loop.
		for (int i = 0; i < aStringNames.Length; i++) {
			labObjects [i].text = aStringNames [i];
			labObjects [i].color = Color.black;
		}
		for (int i = aStringNames.Length; i < labObjects.Length; i++) {
			labObjects [i].text = string.Empty;
		}

		mIsTimeCount = false;
		mTime = aTime;
		// Shows whole seconds by truncation, so 29.7 shows as 29.
		labTime.text = string.Empty + (int)mTime;

		mDismissTime = 0;

		//底部佈景
		Vector3 posBg = sprBg.gameObject.transform.localPosition;
		// MoveFrom starts the background 100 units lower and slides it up to its placed position
		// over half a second.
		iTween.MoveFrom (sprBg.gameObject, iTween.Hash ("y", posBg.y - 100f, "time", 0.5f,
			"easetype", iTween.EaseType.easeInOutSine, "islocal", true));
		//隱藏底部
		StartCoroutine (HideBottomGui());
	}
	//--------------------------------------------------------------------------
	IEnumerator HideBottomGui ()
	{
		GameObject goFlying = MyTools.FindObjectReq (DGame.mInstance.GUIRoot, "goBoostFlyingLittle");
		if (goFlying != null) {
			iTween.ScaleTo (goFlying, iTween.Hash ("x", 0, "y", 0, "z", 0, "time", 0.5f,
				"easetype", iTween.EaseType.easeInOutSine, "islocal", true));
		}
		// Waits for the half-second shrink tween to finish before switching off the normal bottom
		// bar.
		yield return new WaitForSeconds (0.5f);
		BottomGui.mInstance.AnchorBottom.SetActive (false);
	}
	//--------------------------------------------------------------------------
	public void SetIsTimeCount (bool b)
	{
		mIsTimeCount = b;
	}
	//--------------------------------------------------------------------------
	// 找出了幾個
	public void OneObjectFind (int i)
	{
		string tmpString = labObjects [i].text;
		labObjects [i].text = tmpString + "";
		sprObjectsBg [i].spriteName = "bonus_button_i";
		iTween.ScaleTo (sprObjectsPipa [i].transform.gameObject, iTween.Hash ("x", 1f, "y", 1f, "z", 1f, "time", 0.5f,
			"easetype", iTween.EaseType.easeInOutSine, "islocal", true));
		Sfx.PlaySfx ("HiddenFind");
	}
	//--------------------------------------------------------------------------
	public void MyTimeDismiss (float t)
	{
		// Example: with 12 seconds left, a 5-second penalty leaves 7. A 20-second penalty clamps
		// to 0, and the next Update tick drops below zero and ends the round.
		mTime -= t;
		if (mTime < 0) {
			mTime = 0;
		}
		mDismissTime = mTime;
	}
	//--------------------------------------------------------------------------
	// Update is called once per frame
	void Update ()
	{
		if (mIsTimeCount) {
			// The label is written before the decrement, so it shows the time as it stood at the
			// start of this frame.
			labTime.text = string.Empty + (int)mTime;
			mTime -= Time.deltaTime;
			if (mTime < 0) {
				if (mReceiver != null) {
					mReceiver.SendMessage ("HiddenGameOver", mActiceHiddenRoom, SendMessageOptions.DontRequireReceiver);
				}
				// Cleared here so that HiddenGameOver is sent only once per run of the timer.
				mIsTimeCount = false;
			}
		}
	}
	//--------------------------------------------------------------------------
	public void BottomGuiEnd ()
	{
		// 底部工具列
		GameObject goFlying = MyTools.FindObjectReq (DGame.mInstance.GUIRoot, "goBoostFlyingLittle");
		if (goFlying != null) {
			iTween.ScaleTo (goFlying, iTween.Hash ("x", 1, "y", 1, "z", 1, "time", 0.5f,
				"easetype", iTween.EaseType.easeInOutSine, "islocal", true));
		}
		// 底部端
		BottomGui.mInstance.AnchorBottom.SetActive (true);

		//中間物件
		Vector3 posBg = sprBg.gameObject.transform.localPosition;
		iTween.MoveTo (sprBg.gameObject, iTween.Hash ("y", posBg.y - 150f, "time", 0.5f,
			"easetype", iTween.EaseType.easeInOutSine, "islocal", true));
		mIsTimeCount = false;
		// The 5-second delay lets the half-second tweens finish before the object is removed.
		Destroy (this.gameObject, 5);
	}
}
