// The "garden" scene's own objects and inspector data.
using UnityEngine;

namespace Player
{
	public static partial class Scenes
	{
		static void Garden(BloomingGardenGame g)
		{
			GameObject cam = Camera.main.gameObject;
			Root<SymbolHelper3D>("SymbolHelper3D", h => { });
			// the reel canvas: its material holds the blur/alpha texture of the columns
			Root<ReelCanvas>("ReelCanvas", c => c.gameObject.AddComponent<MeshRenderer>().material.SetTexture("_BlurTex", new Texture2D(8, 2)));
			// the butterfly symbols fly off on a win along one of the loader's butterfly paths
			for (int i = 1; i <= 4; i++)
				Engine.RegisterPrefab("Blooming_Butterfly0" + i + "_prefab", p => p.AddComponent<TF_Blooming_Butterfly>());
			for (int i = 1; i <= 7; i++)
				Engine.RegisterPrefab("Prefabs/ButterflyPath_" + i, p =>
				{
					for (int k = 0; k < 4; k++)
						Child(p, "p" + k, new Vector3(k * 2, k, k));
					p.AddComponent<TF_Spline>();
				});
			// the prefabs the 001 scripts ask the loader for by name
			Root<TF_Loader>("TF_Loader", l =>
			{
				foreach (string name in new[] { "ThrowSeed", "WaterDrop", "CFXM_Splash", "Rose_Bonus_prefab_1", "Rose_Bonus_prefab_2", "Rose_Bonus_prefab_3",
					"DropTextMeshPrefab", "DropTextMeshPrefabRetina", "FloralTouchEffect", "ButterflyTrail",
					"ButterflyPath_1", "ButterflyPath_2", "ButterflyPath_3", "ButterflyPath_4", "ButterflyPath_5", "ButterflyPath_6", "ButterflyPath_7" })
					l.mObjects.Add((GameObject)Resources.Load("Prefabs/" + name));
			});
			g.mBloomHelper = GroupB.Set(g.mBloomHelper, Root<TF_Blooming_BloomHelper>("BloomHelper", b => { }).gameObject);

			// the seed bonus: its on-screen seed buttons (named by index) come first, as the bonus game's Start looks for
			// "Blooming_BonusGame" before that one hides itself
			GameObject ui = GameObject.Find("UI Root");
			Root<GardenBonusGameMan>("GardenBonusGameMan", m =>
			{
				m.miniGameButtons = new UIButton[8];
				for (int i = 0; i < 8; i++)
				{
					GameObject b = Button(m.gameObject, "" + i, "");
					Child(b, "sprSeed").AddComponent<UISprite>();
					Child(b, "labAward").AddComponent<UILabel>();
					m.miniGameButtons[i] = b.GetComponent<UIButton>();
				}
			}, ui);
			// the bonus garden: eight seed targets, a perch for the bird, and the camera's path there and back
			GameObject camPath = GroupB.Path("BonusCameraPath", cam.transform.position, cam.transform.position, cam.transform.position + new Vector3(0, 10, 20), cam.transform.position + new Vector3(0, 20, 40), cam.transform.position + new Vector3(0, 20, 40));
			camPath.SetActive(false);
			TF_Spline spline = camPath.AddComponent<TF_Spline>();
			spline.mTravelObject = cam;
			camPath.SetActive(true);
			g.mBonusGameGO = GroupB.Set(g.mBonusGameGO, Root<TF_Blooming_BonusGame>("Blooming_BonusGame", b =>
			{
				b.transform.position = new Vector3(40, 0, -40);
				for (int i = 0; i < TF_Blooming_BonusGame.gBonusSeedsNum; i++)
					Child(b.gameObject, "seed_target_" + i, new Vector3(i - 4, 0, 0));
				b.mBirdPosTrList.Add(Child(b.gameObject, "BirdPos", new Vector3(0, 3, 2)).transform);
				b.mGameGO = g.gameObject;
				b.mCameraPath = spline;
			}).gameObject);
		}
	}
}
