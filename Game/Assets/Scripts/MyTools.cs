using System;
using UnityEngine;

public static class MyTools
{
	// finds a child (at any depth) by name; else asks the tree's objects in turn (missing prefab art grows it where it was)
	public static GameObject FindObjectReq(GameObject aRoot, string aName)
	{
		// Depth-first search in sibling order. The first match wins, and aRoot itself is never
		// tested.
		GameObject rv = FindChildReq(aRoot.transform, aName);
		if (rv == null)
		{
			Transform t = null;
			// Transform.Find also takes a path like "a/b", which the name search cannot match.
			// GetComponentsInChildren(true) includes aRoot and inactive objects.
			foreach (Transform c in aRoot.GetComponentsInChildren<Transform>(true))
				if ((t = c.Find(aName)) != null)
					break;
			if (t != null)
			{
				rv = t.gameObject;
			}
		}
		return rv;
	}

	private static GameObject FindChildReq(Transform aRoot, string aName)
	{
		foreach (Transform t in aRoot)
		{
			if (t.name == aName)
			{
				return t.gameObject;
			}
			GameObject rv = FindChildReq(t, aName);
			if (rv != null)
			{
				return rv;
			}
		}
		return null;
	}

	public static UnityEngine.Object GetResource(string aPath, Type aType)
	{
		// Resources.Load gives null when no asset of that type is at the path.
		return Resources.Load(aPath, aType);
	}

	// instantiates a Resources prefab under aParent (null = scene root); aLayer >= 0 sets the layer of the whole tree;
	// aKeepTransform keeps the prefab's own local position, rotation and scale, else they are reset
	public static GameObject AddChildPrefab(GameObject aParent, string aPath, int aLayer = -1, bool aKeepTransform = false)
	{
		GameObject prefab = GetResource(aPath, typeof(GameObject)) as GameObject;
		if (prefab == null)
		{
			return null;
		}
		GameObject go = aKeepTransform ? AddChildKeep(aParent, prefab) : AddChild(aParent, prefab);
		if (aLayer >= 0)
		{
			SetLayer(go, aLayer);
		}
		return go;
	}

	// instantiates a Resources prefab and hangs it under aParent keeping its world transform
	public static GameObject InstantiatePrefab(GameObject aParent, string aPath)
	{
		GameObject go = UnityEngine.Object.Instantiate(GetResource(aPath, typeof(GameObject))) as GameObject;
		if (aParent != null)
		{
			// Assigning transform.parent keeps the world position, rotation and scale.
			go.transform.parent = aParent.transform;
		}
		return go;
	}

	public static GameObject AddChild(GameObject aParent, string aName)
	{
		GameObject go = new GameObject(aName);
		SetParent(go, aParent);
		return go;
	}

	public static GameObject AddChild(GameObject aParent, GameObject aPrefab)
	{
		GameObject go = UnityEngine.Object.Instantiate(aPrefab) as GameObject;
		SetParent(go, aParent);
		return go;
	}

	private static GameObject AddChildKeep(GameObject aParent, GameObject aPrefab)
	{
		GameObject go = UnityEngine.Object.Instantiate(aPrefab) as GameObject;
		// The local values are saved before parenting, because parenting rewrites them to keep the
		// world transform. Restoring them makes them relative to aParent.
		Vector3 pos = go.transform.localPosition;
		Quaternion rot = go.transform.localRotation;
		Vector3 scale = go.transform.localScale;
		if (aParent != null)
		{
			go.transform.parent = aParent.transform;
		}
		go.transform.localPosition = pos;
		go.transform.localRotation = rot;
		go.transform.localScale = scale;
		return go;
	}

	private static void SetParent(GameObject aGo, GameObject aParent)
	{
		if (aParent != null)
		{
			aGo.transform.parent = aParent.transform;
		}
		// Reset after parenting, so the identity is relative to aParent.
		aGo.transform.localPosition = Vector3.zero;
		aGo.transform.localRotation = Quaternion.identity;
		aGo.transform.localScale = Vector3.one;
	}

	private static void SetLayer(GameObject aGo, int aLayer)
	{
		aGo.layer = aLayer;
		// The foreach also visits inactive children, so the whole tree changes layer.
		foreach (Transform t in aGo.transform)
		{
			SetLayer(t.gameObject, aLayer);
		}
	}

	public static void SetLabel(GameObject aGo, string aText)
	{
		aGo.GetComponent<UILabel>().text = aText;
	}

	public static void DestroyChildren(GameObject aGo)
	{
		foreach (Transform t in aGo.transform)
		{
			// Destroy takes effect at the end of the frame. The children stay in the hierarchy
			// until then, so this loop is not disturbed.
			UnityEngine.Object.Destroy(t.gameObject);
		}
	}

	// UI units per screen pixel of the UIRoot above aGo
	private static float GetPixelSize(GameObject aGo)
	{
		UIRoot root = NGUITools.FindInParents<UIRoot>(aGo);
		// With no UIRoot above, one UI unit is one pixel.
		return root != null ? root.pixelSizeAdjustment : 1.0f;
	}

	// screen width in UI units
	public static float GetUIScreenX(GameObject aNGUIRoot)
	{
		return Screen.width * GetPixelSize(aNGUIRoot);
	}

	// world point seen by aCam -> NGUI position (UI units, origin at the screen centre); aZeroZ drops the depth
	public static Vector3 WorldToNGUI(Camera aCam, Vector3 aWorld, GameObject aNGUIRef, bool aZeroZ = false, float aFactor = 1.0f)
	{
		Vector3 p = aCam.WorldToScreenPoint(aWorld);
		float size = GetPixelSize(aNGUIRef) * aFactor;
		// Example: a screen 1024 wide with x at 768 and size 1 gives 256.
		p.x = (p.x - Screen.width * 0.5f) * size;
		p.y = (p.y - Screen.height * 0.5f) * size;
		if (aZeroZ)
		{
			p.z = 0.0f;
		}
		return p;
	}

	// NGUI widget -> world point aDepth in front of the game camera (aMainCamera) or of the GUI camera.
	// aScale is the anchor scale the widget sits under; its world position already holds it.
	public static Vector3 NGUIToWordPos(Camera aGuiCam, GameObject aNGUI, bool aMainCamera, float aScale, int aDepth = 10)
	{
		Vector3 p = aGuiCam.WorldToScreenPoint(aNGUI.transform.position);
		// ScreenToWorldPoint reads z as the distance from the camera in world units.
		p.z = aDepth;
		Camera cam = aMainCamera ? DGame.GetMyMainCamera() : aGuiCam;
		return cam.ScreenToWorldPoint(p);
	}
}
