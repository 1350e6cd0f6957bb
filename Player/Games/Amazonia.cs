// The "amazonia" scene's own objects and inspector data.
using UnityEngine;

namespace Player
{
	public static partial class Scenes
	{
		static void Amazonia(AmazoniaGame g)
		{
			g.SwarmPos = Child(null, "SwarmPos", new Vector3(40, 12, -70));
			g.SwarmLight = Child(null, "SwarmLight", new Vector3(40, 12, -72));
			// the jungle behind the reels and the camera's two tiers
			Root<AnimationBg>("AnimationBgPrefab", b => b.mcamera = Camera.main.gameObject);
			Root<CameraAnimation>("CameraAnimation", c => { });
			// where the monkeys swing in on the upper tier (MonkeySwingAnimation)
			Child(null, "monkeyLianPoint", new Vector3(36, 14, -66));
			Child(null, "monkeyLianPoint2", new Vector3(44, 14, -66));

			// the banana bonus: four places up the tree (its Start finds "place1".."place4" in mAllMiniGame)
			Root<BananaBonusGameMan>("BananaBonusGame", b =>
			{
				b.mAllMiniGame = Child(b.gameObject, "AllMiniGame", new Vector3(40, 30, -60));
				for (int p = 1; p <= 4; p++)
				{
					GameObject place = Child(b.mAllMiniGame, "place" + p, new Vector3(0, p * 8, 0));
					Child(place, "cameraPos", new Vector3(0, 2, -12));
					for (int i = 1; i <= 9; i++)
						Child(place, "pos" + i, new Vector3(-4 + ((i - 1) % 3) * 4, ((i - 1) / 3) * 2, 0));
				}
				b.LabelRoot = Child(GameObject.Find("UI Root"), "BananaLabels");
				// the monkey that climbs from place to place
				b.mMonkeyPos = new GameObject[4];
				for (int p = 0; p < 4; p++)
					b.mMonkeyPos[p] = Child(b.mAllMiniGame, "monkeyPos" + (p + 1), new Vector3(6, p * 8 + 8, 0));
				b.mMonkey = Child(b.mAllMiniGame, "BananaMonkey");
				b.mMonkey.AddComponent<Animation>();
				BananaMonkey m = b.mMonkey.AddComponent<BananaMonkey>();
				m.GameManObj = b.gameObject;
			});

			// the nut cracker bonus, off until StartBonus: twelve nuts before the grumpy bird
			GameObject nc = Child(null, "NutCrackerGame", new Vector3(40, -20, -60));
			nc.SetActive(false);
			NutCracker n = nc.AddComponent<NutCracker>();
			for (int i = 0; i < 12; i++)
				n.NutPos.Add(Child(nc, "NutPos" + i, new Vector3(-6 + (i % 4) * 4, 0, (i / 4) * 3)));
			n.Root = Child(nc, "Nuts");
			n.MyCamera = Child(nc, "NutCamera", new Vector3(0, 6, -10));
			n.MyCamera.AddComponent<Camera>().enabled = false;
			n.CamPosStart = Child(nc, "CamPosStart", new Vector3(0, 10, -14));
			n.CamPosEnd = Child(nc, "CamPosEnd", new Vector3(0, 6, -10));
			n.NGUIRoot = Child(GameObject.Find("UI Root"), "NutLabels");
			n.GrumpyGreenBird = Child(nc, "GrumpyGreenBird", new Vector3(0, 0, 8));
			n.GrumpyGreenBird.AddComponent<Animation>();
			g.NutCracker = nc;
		}
	}
}
