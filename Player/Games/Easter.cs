// The "easter" scene's own objects and inspector data.
using UnityEngine;

namespace Player
{
	public static partial class Scenes
	{
		static void Easter(EasterGame g)
		{
			// the egg bonus room behind the doors: twelve egg places, opened by EasterGame.StartBonus
			GameObject mini = Child(null, "EasterMini", new Vector3(40, 0, -40));
			mini.SetActive(false);
			EasterMini m = mini.AddComponent<EasterMini>();
			for (int i = 0; i < 12; i++)
				m.EggPos.Add(Child(mini, "EggPos" + i, new Vector3(-5.5f + i, 0, 0)));
			g.EasterMini = GroupB.Set(g.EasterMini, mini);

			// the conveyor belt: a spline of control points and the root of the sweets on it
			GameObject belt = GroupB.Path("Konveyor", new Vector3(20, 0, -50), new Vector3(30, 0, -50), new Vector3(50, 0, -50), new Vector3(60, 0, -50));
			Child(belt, "Root");
			belt.AddComponent<Spline>();
			g.Konveyor = GroupB.Set(g.Konveyor, belt);
			belt.AddComponent<Konveyor>();

			Root<EasterBigWin>("EasterBigWin", b =>
			{
				b.mMasterRabbits = GroupB.Children(b.gameObject, "MasterRabbit", 3);
				foreach (GameObject r in b.mMasterRabbits)
					r.AddComponent<BgHumanAnimation>();
			});
			Root<EasterFreeSpin>("EasterFreeSpin", f => f.mChickePoints = GroupB.Children(f.gameObject, "ChickePoint", 4));
		}
	}
}
