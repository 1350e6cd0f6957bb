// The "dragon" scene's own objects and inspector data.
using UnityEngine;

namespace Player
{
	public static partial class Scenes
	{
		static void Dragon(DragonGame g)
		{
			GameObject cam = Camera.main.gameObject;
			g.mGameSpace = Child(null, "GameSpace", new Vector3(40, 5, -70));
			g.mGameSpaceFrame = Child(g.mGameSpace, "GameSpaceFrame");
			g.mLavaPool = Child(null, "LavaPool", new Vector3(40, -5, -60));
			g.mGameSpaceFreeSpinEndPos = Child(null, "GameSpaceFreeSpinEndPos", new Vector3(40, 25, -70)).transform;
			g.bigDragon = Child(null, "BigDragon", new Vector3(40, 12, -50));
			Sets.With<BgHumanAnimation>(g.bigDragon, a => { });
			Child(null, "ReelRootPrefabSix", new Vector3(36, 5, -70));
			// the camera's travels: 1 to the chests, 2 to the lava pool (free spins), 3 to the eggs
			Sets.Camera(cam, c =>
			{
				Sets.CameraPath(cam, 1, new Vector3(40, 8, -40), new Vector3(40, 10, -20));
				Sets.CameraPath(cam, 2, new Vector3(40, 25, -90), new Vector3(40, 40, -80));
				Sets.CameraPath(cam, 3, new Vector3(60, 8, -40), new Vector3(80, 10, -20));
				c.AddComponent<CameraShake>().enabled = false;
			});
			GameObject table = Child(null, "DragonTable", new Vector3(40, 5, -71));
			table.AddComponent<Animation>();
			Sets.Root<DragonBigWin>("DragonBigWin", b =>
			{
				b.zenleraDragonTable = table;
				b.dragonDirectionalLight = Child(b.gameObject, "DirectionalLight");
				b.dragonDirectionalLight.AddComponent<Light>();
				Sets.With<ColorChange>(b.dragonDirectionalLight, cc => cc.mState = ColorChange.ObjectumList.Light);
				b.dragonLightAnim = Child(b.gameObject, "LightAnim");
				b.dragonLightAnim.AddComponent<Animation>();
			});
			// the chests: five, each with its lid, its coins and the wood that takes the click
			GameObject chests = Child(null, "DragonBonusGame", new Vector3(40, 10, -20));
			Sets.Root<DragonBonusGame>("DragonBonusGameMan", b =>
			{
				b.mMiniGameBackground = Child(chests, "Background");
				b.mChestAll = new GameObject[5];
				for (int i = 0; i < 5; i++)
				{
					GameObject chest = Child(chests, "Chest" + i, new Vector3(-8 + i * 4, 0, 0));
					Sets.With<CameraShake>(chest, s => s.enabled = false);
					Child(chest, "wood2").AddComponent<BoxCollider>();
					Child(chest, "Object001");
					Child(chest, "coins");
					b.mChestAll[i] = chest;
				}
			});
			// the eggs: twelve places in the nest
			GameObject nest = Child(null, "DragonBonusGameEggs", new Vector3(80, 10, -20));
			Sets.Root<DragonBonusGameEggs>("DragonBonusGameEggsMan", e =>
			{
				e.mMiniGameBackground = Child(nest, "Background");
				e.myCamera = cam;
				e.NGUIRoot = GameObject.Find("UI Root");
				e.mEggsPos = new GameObject[12];
				for (int i = 0; i < 12; i++)
					e.mEggsPos[i] = Child(nest, "EggPos" + i, new Vector3(-10 + (i % 6) * 4, i / 6 * 4, 0));
			});
			Sets.Root<DragonFreeSpin>("DragonFreeSpin", f => f.mGameSpace = g.mGameSpace);
		}
	}
}
