// The "irish" scene's own objects and inspector data.
using UnityEngine;

namespace Player
{
	public static partial class Scenes
	{
		static void Irish(IrishGame g)
		{
			GameObject cam = Camera.main.gameObject;
			g.mGameSpace = Child(null, "GameSpace", new Vector3(40, 5, -70));
			g.mGameSpace.AddComponent<Push>();
			g.mRonkFx = Child(null, "RonkFx", new Vector3(30, 8, -60));
			g.mKobold = Child(null, "Kobold", new Vector3(30, 5, -60));
			Sets.With<BgHumanIrishAnimation>(g.mKobold, k => { });
			g.mFreeSpinGoOut = new GameObject[] { Child(null, "Barrel", new Vector3(28, 3, -60)), Child(null, "Table", new Vector3(52, 3, -60)) };
			g.SheepRoot = Child(null, "SheepRoot", new Vector3(-190, 5, -70));
			g.MiniGameLabelRoot = Child(GameObject.Find("UI Root"), "MiniGameLabelRoot");
			// the camera's travel to the chests
			Sets.Camera(cam, c => Sets.CameraPath(cam, 0, new Vector3(40, 8, -40), new Vector3(40, 10, -20)));
			Sets.Root<IrishBigWin>("IrishBigWin", b => b.inGameTableBg = Child(b.gameObject, "InGameTableBg"));
			// the chests: nine, each with its lid, its coins, its dust and the collider that takes the click
			GameObject chests = Child(null, "IrishBonusGame", new Vector3(40, 10, 0));
			Sets.Root<IrishBonusGameMan>("IrishBonusGameMan", b =>
			{
				b.mMiniGameBackground = Child(chests, "Background");
				b.mChestParent = chests;
				b.mChestAll = new GameObject[9];
				b.mChestTeto = new GameObject[9];
				b.mChestStartParticle = new GameObject[9];
				for (int i = 0; i < 9; i++)
				{
					GameObject chest = Child(chests, "Chest" + i, new Vector3(-16 + i * 4, 0, 0));
					chest.AddComponent<BoxCollider>();
					chest.AddComponent<StuffScale>();
					ColliderClicked cc = chest.AddComponent<ColliderClicked>();
					cc.Id = i;
					cc.Receiver = b.gameObject;
					cc.CameraObj = cam;
					b.mChestTeto[i] = Child(chest, "teto");
					Child(chest, "coins");
					Child(chest, "por particle");
					b.mChestStartParticle[i] = Child(chest, "start particle");
					b.mChestAll[i] = chest;
				}
			});
		}
	}
}
