// The "neon" scene's own objects and inspector data.
using UnityEngine;

namespace Player
{
	public static partial class Scenes
	{
		static void Neon(NeonGame g)
		{
			// the machine's two canvases (NeonGame.Awake finds them under the game)
			Child(g.gameObject, "CanvasPrefab").AddComponent<MeshRenderer>();
			Child(g.gameObject, "DarabosReel").AddComponent<Animation>();
			g.MShootingHangings = Child(null, "ShootingHangings", new Vector3(40, 25, -40));
			g.MShootingHangings.AddComponent<Animation>();
			g.mCawGirl = Child(null, "CawGirl", new Vector3(34, 18, -42));
			g.mCawGirl.AddComponent<Animation>();
			g.mChartTL = Child(null, "ChartTL", new Vector3(30, 30, -40));
			g.mChartBR = Child(null, "ChartBR", new Vector3(50, 26, -40));

			// the camera flies in from the desert (NeonCamera: +70 x, -9 y, +60 z) and later to the shooting gallery
			GameObject cam = Camera.main.gameObject;
			cam.SetActive(false);
			cam.transform.position = new Vector3(-30, 14, -160);
			NeonCamera nc = cam.AddComponent<NeonCamera>();
			nc.goSlotMachine = Child(null, "SlotMachineFrame", new Vector3(-30, 14, -130));
			ZSGKACCPMan path = cam.AddComponent<ZSGKACCPMan>();
			path.mPathObj = new[] { Child(null, "GalleryCamPos1", new Vector3(40, 15, -80)), Child(null, "GalleryCamPos2", new Vector3(40, 22, -60)) };
			cam.SetActive(true);

			// the big win show: three dancing cowboys
			Root<NeonBigWin>("NeonBigWin", b =>
			{
				b.cowboys = new GameObject[3];
				for (int i = 0; i < 3; i++)
				{
					b.cowboys[i] = Child(b.gameObject, "Cowboy" + i, new Vector3(36 + i * 4, 0, -60));
					b.cowboys[i].AddComponent<Animation>();
				}
			});

			// the shooting gallery: twelve targets on a moving rail, the chart's neon signs
			Root<SGMan>("SGMan", s =>
			{
				GameObject rail = Child(s.gameObject, "TargetRail", new Vector3(40, 22, -40));
				rail.AddComponent<Animation>();
				s.Targets = new GameObject[12];
				for (int i = 0; i < 12; i++)
					s.Targets[i] = Child(rail, "Target" + i, new Vector3(-11 + i * 2, (i % 2) * 2, 0));
				s.LabelRoot = Child(GameObject.Find("UI Root"), "SGLabels");
				s.NeonList = new GameObject[6];
				for (int i = 0; i < 6; i++)
					s.NeonList[i] = Child(s.gameObject, "Neon" + i, new Vector3(30 + i * 4, 32, -40));
			});
		}
	}
}
