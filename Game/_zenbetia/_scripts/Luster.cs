using UnityEngine;
using System.Collections.Generic;

// The cats chandelier bonus. Init hangs gCrystalNum crystals in a ring under the chandelier (the receiver's object);
// after Go each tap on a crystal (MeshPress -> MeshPressed) shows the next prize of DGame.GetBonusArray();
// the first prize shown three times is the win, sent to the receiver as "LusterDone"(win).
public class Luster : MonoBehaviour {
	static Luster mInstance;

	public static int gCrystalNum = 12;
	public static float gRadius = 1.2f;

	GameObject mReceiver;
	GameObject mNGUIRoot;
	int[] mAward;
	int mAwardNdx;
	List<GameObject> mCrystals = new List<GameObject>();
	List<int> mCrystalValue = new List<int>();		// -1: not picked yet
	List<GameObject> mLabels = new List<GameObject>();
	bool mPlay;
	int mWin;
	float mWait = -1;

	/// <summary>
	/// Hide first removes any earlier chandelier, so repeated Init calls never stack crystals.
	/// </summary>
	public static void Init(GameObject aReceiver) {
		Hide();
		GameObject root = MyTools.AddChild(aReceiver, "Luster");
		mInstance = root.AddComponent<Luster>();
		mInstance.Setup(aReceiver);
	}

	public static void Go() {
		mInstance.mPlay = true;
	}

	public static void Hide() {
		if (mInstance != null) {
			for (int i = 0; i < mInstance.mLabels.Count; i++) {
				Destroy(mInstance.mLabels[i]);
			}
			Destroy(mInstance.gameObject);
			mInstance = null;
		}
	}

	void Setup(GameObject aReceiver) {
		mReceiver = aReceiver;
		mNGUIRoot = NGUITools.FindInParents<UIRoot>(BottomGui.mInstance.gameObject).gameObject;
		mAward = DGame.mInstance.GetBonusArray();
		mAwardNdx = 0;
		for (int i = 0; i < gCrystalNum; i++) {
			GameObject crystal = MyTools.AddChildPrefab(gameObject, "Prefabs/LusterCrystal");
			// With twelve crystals, a steps 30 degrees apart on a ring of radius 1.2, and every
			// odd crystal hangs 0.3 lower.
			float a = i * 2 * Mathf.PI / gCrystalNum;
			crystal.transform.localPosition = new Vector3(Mathf.Cos(a) * gRadius, -0.3f * (i % 2), Mathf.Sin(a) * gRadius);
			MeshPress mp = crystal.GetComponent<MeshPress>();
			mp.Id = i;
			mp.Receiver = gameObject;
			mp.CameraObj = DGame.GetMyMainCamera().gameObject;
			mCrystals.Add(crystal);
			mCrystalValue.Add(-1);
		}
	}

	public void MeshPressed(int aId) {
		// Taps before Go, after a win, or on a crystal already picked are ignored.
		if (!mPlay || mCrystalValue[aId] >= 0) {
			return;
		}
		// The prize follows tap order, not the crystal tapped.
		int value = mAward[mAwardNdx++];
		mCrystalValue[aId] = value;
		int same = 0;
		// Counts picked crystals with this value, this one included. Example: 50, 20, 50, 50 wins
		// 50 on the fourth tap.
		for (int i = 0; i < mCrystalValue.Count; i++) {
			if (mCrystalValue[i] == value) {
				same++;
			}
		}
		if (same >= 3) {
			mPlay = false;
			mWin = value;
			// Waits 1.5 s before reporting, so the last prize can be seen.
			mWait = 1.5f;
		}

		Sfx.PlaySfx("Crystal");
		iTween.RotateAdd(mCrystals[aId], iTween.Hash("amount", new Vector3(0, 360, 0), "time", 0.6f, "easetype", iTween.EaseType.easeOutSine));
		ShowPrize(mCrystals[aId], value);
	}

	void ShowPrize(GameObject aCrystal, int aValue) {
		GameObject label = MyTools.AddChildPrefab(mNGUIRoot, "Prefabs/CrystalLabel");
		Vector3 v = MyTools.WorldToNGUI(DGame.GetMyMainCamera(), aCrystal.transform.position, mNGUIRoot, true);
		// The label sits 60 NGUI units above the crystal's screen point.
		v.y += 60f;
		label.transform.localPosition = v;
		MyTools.SetLabel(MyTools.FindObjectReq(label, "Label"), BottomMiniGameGui.GetRewardString(aValue));
		MyTools.FindObjectReq(label, "Background").GetComponent<UISprite>().spriteName = BottomMiniGameGui.GetAwardColor(mAward, aValue);
		mLabels.Add(label);
		CatLustreGameMan.mInstance.mBottomMiniGameGui.SetLabel(-99, aValue, string.Empty, Color.white, 0, 1, 0f, mAward);
	}

	void Update() {
		// mWait starts at -1, so Update idles until a win. Dropping below 0 again fires the report
		// exactly once.
		if (mWait >= 0) {
			mWait -= Time.deltaTime;
			if (mWait < 0) {
				CatLustreGameMan.mInstance.mBottomMiniGameGui.SetEndLabel(mAward, mWin);
				mReceiver.SendMessage("LusterDone", mWin);
			}
		}
	}
}
