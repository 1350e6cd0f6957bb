// The scenes Unity would load from its scene files: root objects, their root scripts and the inspector data those need.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Player
{
	public static partial class Scenes
	{
		public const string First = "DebugStarter";

		public static readonly string[] Games = { "amazonia", "cats", "neon", "treasure", "pastryking", "coctail", "garden", "easter", "dragon", "irish", "hansel", "spa" };

		public static void RegisterAll()
		{
			Sets.BonusBars();
			Sets.PayTables();
			Engine.RegisterScene(First, Boot);
			Engine.RegisterScene("startMenu", StartMenu);
			Engine.RegisterScene("casino_wrapper-startup_scene", () => new GameObject("WrapperLobby").AddComponent<WrapperStartup>());
			Engine.RegisterScene("amazonia", () => Game<AmazoniaGame>(5, Amazonia));
			Engine.RegisterScene("cats", () => Game<CatsGame>(5, Cats));
			Engine.RegisterScene("neon", () => Game<NeonGame>(5, Neon));
			Engine.RegisterScene("treasure", () => Game<TreasureGame>(5, Treasure));
			Engine.RegisterScene("pastryking", () => Game<PastryKingGame>(5, PastryKing));
			Engine.RegisterScene("coctail", () => Game<CoctailGame>(5, Coctail));
			Engine.RegisterScene("garden", () => Game<BloomingGardenGame>(5, Garden));
			Engine.RegisterScene("easter", () => Game<EasterGame>(5, Easter));
			Engine.RegisterScene("dragon", () => Game<DragonGame>(6, Dragon));
			Engine.RegisterScene("irish", () => Game<IrishGame>(5, Irish));
			Engine.RegisterScene("hansel", () => Game<HanselGame>(5, Hansel));
			Engine.RegisterScene("spa", () => Game<SPAGame>(5, Spa));
			for (int i = 0; i < 4; i++)
			{
				int id = i;
				Engine.RegisterScene(i == 0 ? "metaGame" : "metaGame" + (i + 1), () => Map(id));
			}
		}

		// A scene root: inactive while its inspector data is set, as a loaded scene is before Awake.
		static T Root<T>(string name, Action<T> inspector, GameObject parent = null) where T : Component
		{
			GameObject go = new GameObject(name);
			go.SetActive(false);
			if (parent != null)
				go.transform.parent = parent.transform;
			T c = go.AddComponent<T>();
			inspector(c);
			go.SetActive(true);
			return c;
		}

		static GameObject Child(GameObject parent, string name, Vector3 pos = default(Vector3))
		{
			GameObject go = new GameObject(name);
			if (parent != null)
				go.transform.parent = parent.transform;
			go.transform.localPosition = pos;
			return go;
		}

		static GameObject Button(GameObject parent, string name, string text)
		{
			GameObject go = Child(parent, name);
			go.AddComponent<UIButton>();
			go.AddComponent<BoxCollider>();
			Child(go, "Label").AddComponent<UILabel>().text = text;
			return go;
		}

		static GameObject UIRoot()
		{
			GameObject root = new GameObject("UI Root");
			root.AddComponent<UIRoot>();
			GameObject cam = Child(root, "Camera");
			cam.AddComponent<Camera>().orthographic = true;
			return root;
		}

		static void Boot()
		{
			GameObject ui = UIRoot();
			GameObject popup = Child(ui, "PopupList");
			UIPopupList list = popup.AddComponent<UIPopupList>();
			list.items.Add(WInit.GetServer() ?? "");
			list.value = list.items[0];
			Button(ui, "Offline", "Offline");
			Button(ui, "Online", "Online");
			Button(ui, "DeletePrefs", "Delete prefs");
			Root<DebugStarter>("DebugStarter", d => d.PopupList = popup);
		}

		static void StartMenu()
		{
			GameObject ui = UIRoot();
			Root<MainMenuGui>("MainMenuGui", m =>
			{
				m.mPanelSlots = Child(ui, "PanelSlots").AddComponent<UIPanel>();
				for (int i = 1; i <= 12; i++)
					Button(m.mPanelSlots.gameObject, "" + i, Games[i - 1]);
				m.mPanelLoading = Child(ui, "PanelLoading").AddComponent<UIPanel>();
				m.mPanelBottomLeft = Child(ui, "PanelBottomLeft").AddComponent<UIPanel>();
				m.mLabQuestNumber = Child(m.mPanelBottomLeft.gameObject, "QuestNumber").AddComponent<UILabel>();
				m.mBtnLeft = Button(m.mPanelBottomLeft.gameObject, "Left", "<").GetComponent<UIButton>();
				m.mBtnRight = Button(m.mPanelBottomLeft.gameObject, "Right", ">").GetComponent<UIButton>();
				Button(m.mPanelBottomLeft.gameObject, "Map", "Map");
				Button(m.mPanelBottomLeft.gameObject, "Map2", "Map 2");
			}, ui);
		}

		// A slot game scene: the game camera, the NGUI root with the objects BottomGui finds, and the DGame subclass with its reels.
		static void Game<T>(int reelCount, Action<T> scene) where T : DGame
		{
			GameObject cam = new GameObject("Main Camera") { tag = "MainCamera" };
			cam.transform.position = new Vector3(40, 5, -100);
			cam.AddComponent<Camera>();
			cam.AddComponent<FPSHUD>();
			GameObject ui = UIRoot();
			Child(ui, "InGameGui");
			Child(ui, "PayTableGui").AddComponent<UIPanel>();
			Child(null, "TopLeft", new Vector3(30, 10, -70));
			Child(null, "BottomRight", new Vector3(50, 0, -70));
			Root<T>(typeof(T).Name, g =>
			{
				g.GUIRoot = Child(ui, "GUIRoot");
				g.PayLineRoot = Child(ui, "PayLineRoot");
				g.PayLineRoot.AddComponent<UIPanel>();
				g.PayLinePrefabName = "PayLinesPrefab";
				g.CanvasTopLeft = GameObject.Find("TopLeft");
				g.CanvasBottomRight = GameObject.Find("BottomRight");
				for (int i = 0; i < reelCount; i++)
					g.mReels.Add(Child(g.gameObject, "Reel" + i, new Vector3(32 + i * 4, 5, -70)).AddComponent<Reel>());
				scene(g);
			});
		}
	}
}
