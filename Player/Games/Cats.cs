// The "cats" scene's own objects and inspector data.
using UnityEngine;

namespace Player
{
	public static partial class Scenes
	{
		static void Cats(CatsGame g)
		{
			g.Light_Luster = Child(null, "Light_Luster", new Vector3(40, 15, -75));
			g.Light_Luster.AddComponent<Light>();
			g.Light_Cats = Child(null, "Light_Cats", new Vector3(40, 15, -80));
			g.Light_Cats.AddComponent<Light>();
			// the room behind the reels and the camera that travels to the bonus games
			Root<AnimationBg>("AnimationBgPrefab", b => b.mcamera = Camera.main.gameObject);
			Root<CameraAnimation>("CameraAnimation", c => { });
			Root<CatBigWin>("CatBigWin", b =>
			{
				b.TabbyCat = Child(b.gameObject, "TabbyCat");
				b.TabbyCat.AddComponent<Animation>();
				b.konfettiGeneralo = Child(b.gameObject, "konfettiGeneralo");
			});

			// the chandelier: its crystals hang under the manager (Luster.Init), the camera looks up at it
			Root<CatLustreGameMan>("CatLustreGame", l =>
			{
				l.transform.position = new Vector3(40, 20, -60);
				l.mCameraPlace = Child(null, "LustreCameraPlace", new Vector3(40, 20, -66));
			});

			// the three boxes game: the camera stands before the tabby cat; the boxes take the taps
			Root<Cat3BoxGameMan>("Cat3BoxGame", c =>
			{
				GameObject room = Child(c.gameObject, "BoxRoom", new Vector3(100, 0, 0));
				c.mCameraPlace = Child(null, "BoxCameraPlace", new Vector3(100, 0, -10));
				c.mTabbyCat = Child(room, "TabbyCat", new Vector3(0, 2, 1));
				c.mTabbyCat.AddComponent<Animation>();
				c.mBoxes = new GameObject[3];
				for (int i = 0; i < 3; i++)
				{
					c.mBoxes[i] = Child(room, "Box" + i, new Vector3(-2 + i * 2, 0, 0));
					c.mBoxes[i].AddComponent<BoxCollider>().size = new Vector3(1.5f, 1.5f, 1.5f);
				}
				c.mGoMouse = Child(room, "Mouse");
				c.mGoBall = Child(room, "Ball");
				c.mGoFish = Child(room, "Fish");
			});
		}
	}
}
