// The "hansel" scene's own objects and inspector data.
using UnityEngine;

namespace Player
{
	public static partial class Scenes
	{
		static void Hansel(HanselGame g)
		{
			GameObject cam = Camera.main.gameObject;
			GameObject space = Child(null, "GameSpace", new Vector3(40, 5, -70));
			g.mKidHansel = Child(null, "KidHansel", new Vector3(30, 5, -60));
			// the camera's travel to the witch's house
			Sets.Camera(cam, c => Sets.CameraPath(cam, 0, new Vector3(40, 8, -40), new Vector3(40, 10, -20)));
			Sets.Root<HanselBigWin>("HanselBigWin", b =>
			{
				b.mGameSpace = space;
				b.inGameTableBg = Child(b.gameObject, "InGameTableBg");
			});
			// the witch's house and, inside, the hidden objects: each object's children are its hiding places
			GameObject house = Child(null, "HanselBonusGame", new Vector3(40, 10, 0));
			Sets.Root<HanselBonusGameMan>("HanselBonusGameMan", b =>
			{
				b.mAllMiniGame = house;
				b.mGameOffElements = new GameObject[] { space };
				b.mHouseDoor = Child(house, "Door");
				b.mHouseLight = Child(house, "HouseLight");
				b.mHouseLight.AddComponent<MeshRenderer>();
				b.mCameraLight = Child(cam, "CameraLight");
				b.mCameraLight.AddComponent<MeshRenderer>();
				b.mHouseWindows = new GameObject[2];
				b.mHouseWindowLights = new GameObject[3];
				for (int i = 0; i < 3; i++)
				{
					if (i < 2)
					{
						b.mHouseWindows[i] = Child(house, "Window" + i);
						b.mHouseWindows[i].AddComponent<MeshRenderer>();
					}
					b.mHouseWindowLights[i] = Child(house, "WindowLight" + i);
				}
				b.mCameraNewPos = Child(house, "CameraNewPos", new Vector3(0, 0, -15));
			});
			string[] names = { "Broom", "Cauldron", "Candy", "Key", "Owl", "Apple", "Spoon", "Hat" };
			Sets.Root<GenHiddenGameMan>("GenHiddenGameMan", h =>
			{
				h.LabelRoot = Child(GameObject.Find("UI Root"), "HiddenLabelRoot");
				h.hiddenObjects = new GameObject[names.Length];
				for (int i = 0; i < names.Length; i++)
				{
					GameObject o = Child(house, names[i], new Vector3(-14 + i * 4, 0, 0));
					for (int k = 0; k < 2; k++)
						Child(o, names[i] + k, new Vector3(0, k * 3, 0)).AddComponent<BoxCollider>();
					Sets.With<GenHiddenObject>(o, ho => ho.myName = names[i]);
					h.hiddenObjects[i] = o;
				}
			});
		}
	}
}
