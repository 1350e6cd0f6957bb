// The lobby quest map scenes "metaGame".."metaGame4": the map camera, the NGUI root, LobbyMapQuest (myId 0..3) with its
// touch helper and its children, the pills "Star_Pill_Prefab1..N", and the stars: on the first map the star positions
// that LobbyMapQuest fills with "Star_Prefab_New", on the others the stars themselves. The map GUI (LobbyMapGui) is not
// in the scene: it comes with "Prefabs/metaGamePrefab", which LobbyMapQuest.Start adds under goGuiRoot right after it
// sets LobbyMapQuest.mInstance, which LobbyMapGui.Start reads (one prefab for the four maps, so it reads myId there).
using UnityEngine;

namespace Player
{
	public static partial class Scenes
	{
		// per map: the pills (the sums of LobbyMapQuest's pillsNumbersInSections) and the stars (its sections)
		static readonly int[] MapPills = { 37, 33, 41, 40 };
		static readonly int[] MapStars = { 9, 8, 8, 8 };
		// stars left to right from the centre of the screen, 0.9 apart (the first at screen 512,384)
		const float MapStarStep = 0.9f;

		static void Map(int id)
		{
			Engine.RegisterPrefab("Prefabs/metaGamePrefab", p =>
			{
				p.AddComponent<LobbyMapGui>();
				Button(p, "btnBack", "Back");
				Button(p, "btnBackPanelQuest", "Back");
			});
			Engine.RegisterPrefab("Star_Prefab_New", Star);
			GameObject cam = new GameObject("Main Camera") { tag = "MainCamera" };
			cam.transform.position = new Vector3(0, 0, -10);
			cam.AddComponent<Camera>();
			cam.AddComponent<MapCtrl>();
			GameObject ui = UIRoot();
			GameObject stars = Child(null, "Stars");
			GameObject[] spots = new GameObject[MapStars[id]];
			for (int i = 0; i < spots.Length; i++)
			{
				spots[i] = Child(stars, (id == 0 ? "StarPosition" : "Star") + (i + 1), new Vector3(i * MapStarStep, 0, 0));
				if (id > 0)
					Star(spots[i]);
			}
			Root<LobbyMapQuest>("LobbyMapQuest", q =>
			{
				q.myId = id;
				q.gameObject.AddComponent<LobbyMapGuiTouch>();
				q.goGuiRoot = Child(ui, "GuiRoot");
				if (id == 0)
					q.StarPosition = spots;
				else
					q.goStars = spots;
				for (int i = 1; i <= MapPills[id]; i++)
					Child(q.gameObject, "Star_Pill_Prefab" + i, new Vector3(i * 0.18f, -1, 0)).AddComponent<MeshRenderer>();
			});
		}

		// a star: tapped through its collider, BoxButton tells Receiver "BoxButtonPressed"(Id); its renderer shows its state
		static void Star(GameObject go)
		{
			go.AddComponent<BoxButton>();
			go.AddComponent<BoxCollider>();
			go.AddComponent<MeshRenderer>();
		}
	}
}
