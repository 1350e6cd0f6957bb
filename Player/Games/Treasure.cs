// The "treasure" scene's own objects and inspector data.
using UnityEngine;

namespace Player
{
	public static partial class Scenes
	{
		static void Treasure(TreasureGame g)
		{
			// the machine's two canvases (TreasureGame.Awake finds them under the game)
			Child(g.gameObject, "CanvasPrefab").AddComponent<MeshRenderer>();
			Child(g.gameObject, "DarabosReel").AddComponent<Animation>();
			Root<TreasureBigWin>("TreasureBigWin", b => { });

			// the door to the hidden-object rooms, and the two rooms (TreasureGame.mActiveRoomId: 1 first, then 0, ...)
			g.mDoor = Child(null, "Door", new Vector3(40, 5, -50));
			Sets.With<DoorOpen>(g.mDoor, d => d.mRoom = Child(null, "HiddenRooms", new Vector3(40, 5, -20)));
			g.mGoMiniGameManRoot = new GameObject[2];
			GameObject cam = Camera.main.gameObject;
			Sets.Camera(cam, c =>
			{
				for (int r = 0; r < 2; r++)
				{
					GameObject room = Child(null, "HiddenRoom" + r, new Vector3(r * 60, 5, -20));
					GameObject hidden = Child(room, "HiddenObjects" + r);
					GenHiddenGameMan h = null;
					Sets.With<GenHiddenGameMan>(hidden, m =>
					{
						h = m;
						m.LabelRoot = Child(GameObject.Find("UI Root"), "HiddenLabels" + r);
						m.hiddenObjects = new GameObject[8];
						for (int i = 0; i < 8; i++)
						{
							GameObject o = Child(hidden, "Hidden" + i, new Vector3(-14 + i * 4, 0, 0));
							for (int k = 0; k < 2; k++)
								Child(o, "Place" + k, new Vector3(0, k * 3, 0)).AddComponent<BoxCollider>();
							Sets.With<GenHiddenObject>(o, x => x.myName = "Thing" + i);
							m.hiddenObjects[i] = o;
						}
					});
					g.mGoMiniGameManRoot[r] = room;
					Sets.With<TreasureBonusGameMan>(room, t => { t.myId = r; t.myGenHiddenGameManGo = h.gameObject; });
					// the camera's way through the door into this room
					Sets.CameraPath(c, r, new Vector3(40, 5, -60), new Vector3(r * 60, 5, -40));
				}
			});
		}
	}
}
