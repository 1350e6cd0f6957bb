// Stand-in for Unity's Input: mouse and touch state fed by Engine.Tap (down this frame, up the next); keys are never down.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Ended }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum KeyCode { Space = 32, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276 }

	public static class Input
	{
		internal static readonly Queue<Vector3> sTaps = new Queue<Vector3>();
		static int sPhase;          // 0 idle, 1 down this frame, 2 up this frame
		static Vector3 sPos;
		static GameObject sMouseDownOn;

		internal static void BeginFrame()
		{
			if (sPhase == 1) sPhase = 2;
			else
			{
				sPhase = 0;
				if (sTaps.Count > 0) { sPos = sTaps.Dequeue(); sPhase = 1; }
			}
		}
		internal static void Reset() { sTaps.Clear(); sPhase = 0; sPos = Vector3.zero; sMouseDownOn = null; }

		// OnMouseDown / OnMouseUp on the collider under the pointer, seen through Camera.main
		internal static void MouseEvents()
		{
			if (sPhase == 1)
			{
				sMouseDownOn = null;
				Camera cam = Camera.main;
				RaycastHit hit;
				if (cam != null && Physics.Raycast(cam.ScreenPointToRay(sPos), out hit))
				{
					sMouseDownOn = hit.collider.gameObject;
					sMouseDownOn.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
				}
			}
			else if (sPhase == 2 && sMouseDownOn != null)
			{
				GameObject g = sMouseDownOn;
				sMouseDownOn = null;
				g.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
			}
		}

		public static Vector3 mousePosition { get { return sPos; } }
		public static bool GetMouseButton(int button) { return button == 0 && sPhase == 1; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && sPhase == 1; }
		public static int touchCount { get { return sPhase == 0 ? 0 : 1; } }
		public static Touch GetTouch(int index)
		{
			if (index != 0 || sPhase == 0) throw new ArgumentException("Index out of bounds.");
			return new Touch { position = sPos, phase = sPhase == 1 ? TouchPhase.Began : TouchPhase.Ended };
		}
		public static Touch[] touches { get { return sPhase == 0 ? new Touch[0] : new[] { GetTouch(0) }; } }
		public static bool anyKey { get { return sPhase == 1; } }
		public static bool anyKeyDown { get { return sPhase == 1; } }
		public static bool GetKey(KeyCode key) { return false; }
		public static bool GetKeyDown(KeyCode key) { return false; }
		// the default "Fire1" button is the left mouse button
		public static bool GetButtonUp(string name) { return name == "Fire1" && sPhase == 2; }
	}
}
