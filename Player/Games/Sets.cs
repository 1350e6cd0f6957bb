// Scene-building helpers shared by the game scenes: a scene object's scripts get their inspector
// data while the object is inactive, as a loaded scene's are before Awake.
using System;
using UnityEngine;

namespace Player
{
	public static partial class Scenes
	{
		static class Sets
		{
			public static T Root<T>(string name, Action<T> inspector) where T : Component
			{
				return With(new GameObject(name), inspector);
			}

			public static T With<T>(GameObject go, Action<T> inspector) where T : Component
			{
				bool active = go.activeSelf;
				go.SetActive(false);
				T c = go.AddComponent<T>();
				inspector(c);
				go.SetActive(active);
				return c;
			}

			// the bonus games' bottom bars: their slots (a prefab's children), each with its label
			public static void BonusBars()
			{
				Engine.RegisterPrefab("Prefabs/BottomMiniGameGuiPrefab", p =>
				{
					BottomMiniGameGui gui = p.AddComponent<BottomMiniGameGui>();
					gui.sprMinigui = new UISprite[12];
					for (int i = 0; i < 12; i++)
					{
						gui.sprMinigui[i] = Child(p, "sprMini" + i).AddComponent<UISprite>();
						Child(gui.sprMinigui[i].gameObject, "labMini").AddComponent<UILabel>();
					}
				});
				Engine.RegisterPrefab("Prefabs/BottomHiddenGameGuiPrefab", p =>
				{
					BottomHiddenGameGui gui = p.AddComponent<BottomHiddenGameGui>();
					gui.sprObjectsBg = new UISprite[6];
					for (int i = 0; i < 6; i++)
					{
						gui.sprObjectsBg[i] = Child(p, "sprObj" + (i + 1)).AddComponent<UISprite>();
						Child(gui.sprObjectsBg[i].gameObject, "labObj" + (i + 1)).AddComponent<UILabel>();
						Child(gui.sprObjectsBg[i].gameObject, "sprPipa" + (i + 1)).AddComponent<UISprite>();
					}
				});
			}

			// the pay tables' first page: a cell "<row+1><column+1>" for each symbol and count that PayTableNew.Start looks up,
			// and the button its cheat cells and payline picker are made of
			public static void PayTables()
			{
				string[] names = { "Amazonia", "Cats", "Neon", "Treasure", "PastryKing", "Coctail", "Garden", "Easter", "Dragon", "Irish", "Hansel", "Spa" };
				foreach (string n in names)
				{
					int from = n == "Dragon" || n == "Spa" ? 0 : 1, rows = n == "Dragon" ? 5 : 4, columns = n == "Dragon" ? 7 : 8;
					Engine.RegisterPrefab("Prefabs/PayTable" + n, p =>
					{
						GameObject page = Child(p, "pt_page0");
						for (int i = from; i < rows; i++)
							for (int k = 0; k < columns; k++)
								Child(Button(page, (i + 1) + "" + (k + 1), ""), "Background").AddComponent<UISprite>();
					});
				}
				Engine.RegisterPrefab("Prefabs/SimpleButtonPrefab", p =>
				{
					p.AddComponent<UIButton>();
					p.AddComponent<BoxCollider>();
					Child(p, "Background").AddComponent<UISprite>();
					Child(p, "Label").AddComponent<UILabel>();
				});
			}

			public static void Camera(GameObject cam, Action<GameObject> inspector)
			{
				cam.SetActive(false);
				inspector(cam);
				cam.SetActive(true);
			}

			// a SplineMover on the camera with its spline: the camera's place first (SetBegining moves it), then the path's points
			public static SplineMover CameraPath(GameObject cam, int id, params Vector3[] points)
			{
				GameObject path = new GameObject("CameraSpline" + id);
				Child(path, "P0", cam.transform.position);
				for (int i = 0; i < points.Length; i++)
					Child(path, "P" + (i + 1), points[i]);
				path.AddComponent<Spline>();
				SplineMover m = cam.AddComponent<SplineMover>();
				m.Spline = path;
				m.Id = id;
				return m;
			}
		}
	}
}
