// The "pastryking" scene's own objects and inspector data.
using UnityEngine;

namespace Player
{
	public static partial class Scenes
	{
		static void PastryKing(PastryKingGame g)
		{
			// the camera flies along a spline from the machine to the cake machine of the bonus room
			GameObject cam = Camera.main.gameObject;
			GameObject path = GroupB.Path("CameraPath", cam.transform.position, cam.transform.position + new Vector3(0, 4, 20), cam.transform.position + new Vector3(0, 6, 40));
			path.AddComponent<Spline>();
			cam.SetActive(false);
			cam.AddComponent<SplineMover>().Spline = path;
			cam.SetActive(true);

			Root<PastryBigWin>("PastryBigWin", b => b.mGoBigWinCakes = GroupB.Children(b.gameObject, "Cake", 3));
			// the box stand: its nine places "pos1".."pos9", three by three
			Engine.RegisterPrefab("Prefabs/KinyithatoDobozHelyPrefab", p =>
			{
				for (int i = 0; i < 9; i++)
					Child(p, "pos" + (i + 1), new Vector3((i % 3 - 1) * 3, (1 - i / 3) * 3, 0));
			});
			Root<PastryBonusGameMan>("PastryBonusGameMan", m =>
			{
				m.transform.position = new Vector3(40, 0, -40);
				m.matDobozok = new Material[] { new Material(Shader.Find("Diffuse")), new Material(Shader.Find("Diffuse")) };
			});
		}

		// Scene-building helpers of the pastryking, coctail, garden and easter scenes.
		static class GroupB
		{
			// a spline's control points: children of a new root object
			public static GameObject Path(string name, params Vector3[] points)
			{
				GameObject root = Child(null, name);
				for (int i = 0; i < points.Length; i++)
					Child(root, "p" + i).transform.position = points[i];
				return root;
			}

			// an inspector field set to a scene object, in place of the blank placeholder the engine gave the unset field
			public static GameObject Set(GameObject placeholder, GameObject sceneObject)
			{
				if (placeholder != null)
					Object.Destroy(placeholder);
				return sceneObject;
			}

			public static GameObject[] Children(GameObject parent, string name, int count)
			{
				GameObject[] r = new GameObject[count];
				for (int i = 0; i < count; i++)
					r[i] = Child(parent, name + i);
				return r;
			}
		}
	}
}
