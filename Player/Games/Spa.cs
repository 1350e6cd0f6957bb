// The "spa" scene's own objects and inspector data.
using UnityEngine;

namespace Player
{
	public static partial class Scenes
	{
		static void Spa(SPAGame g)
		{
			GameObject cam = Camera.main.gameObject;
			// spa's pay lines (all the prefab holds): 25 lines of five segments, one over each reel (the trail lights them reel by reel), and the
			// trail that runs along a winning line, fading in half a second
			g.PayLinePrefabName = "PayLinesPrefabSpa";
			Engine.RegisterPrefab("Prefabs/PayLineTrailSpa", p => p.AddComponent<TrailRenderer>().time = 0.5f);
			Engine.RegisterPrefab("Prefabs/PayLinesPrefabSpa", p =>
			{
				p.AddComponent<PayLineMan>().mTrailPrefabName = "Prefabs/PayLineTrailSpa";
				for (int i = 1; i <= 25; i++)
				{
					GameObject line = Child(p, "Line" + i.ToString("D2"));
					for (int r = 0; r < 5; r++)
						Child(line, "Segment" + r).AddComponent<MeshRenderer>();
				}
			}, true);
			g.mAvatar = Child(null, "Avatar", new Vector3(30, 5, -60));
			g.mFreeSpinTalca = Child(null, "FreeSpinTalca", new Vector3(40, 0, -65));
			g.mBigWinGO = Child(null, "BigWin", new Vector3(40, 5, -65));
			Root<SymbolHelper3D>("SymbolHelper3D", s => { });
			// the free-spin counter: eight flaps
			Sets.Root<TF_Spa_FsCounterRoot>("FsCounterRoot", r =>
			{
				for (int i = 0; i < 8; i++)
					Child(r.gameObject, "FS_" + i, new Vector3(i, 0, 0)).AddComponent<TF_Spa_FsCounter>();
			});
			// the steam bonus: the fridge's objects, each with its wipe points and its prize text
			g.mBonusGameGO = new GameObject("SpaBonusGame");
			g.mBonusGameGO.transform.position = new Vector3(40, 10, 0);
			Sets.With<TF_Spa_BonusGame>(g.mBonusGameGO, b =>
			{
				for (int i = 0; i < 6; i++)
				{
					GameObject o = Child(b.gameObject, "BonusObject" + i, new Vector3(-10 + (i % 3) * 10, (i / 3) * 6 - 3, 0));
					o.AddComponent<TF_Spa_BonusObject>();
					Child(o, "Point0", new Vector3(-1, 0, 0));
					Child(o, "Point1", new Vector3(1, 0, 0));
					Child(o, "Prize").AddComponent<TextMesh>();
				}
			});
			// the camera: its travel to the fridge and the steam over the screen
			Sets.Camera(cam, c =>
			{
				Sets.CameraPath(cam, 0, new Vector3(40, 10, -40), new Vector3(40, 10, -20));
				Sets.With<TF_Spa_SteamScreen>(cam, s =>
				{
					s.mCamera = cam.GetComponent<Camera>();
					s.mHideFridgePlane = Child(g.mBonusGameGO, "HideFridgePlane", new Vector3(0, 0, -1)).AddComponent<MeshRenderer>();
				});
			});
		}
	}
}
