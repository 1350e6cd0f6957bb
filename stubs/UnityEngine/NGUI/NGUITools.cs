// Stand-in for the NGUI plug-in: NGUITools, the helpers the scripts call (parent lookup,
// child creation from a prefab, bringing a subtree to the front of the draw order).
using UnityEngine;

public static class NGUITools
{
	// The first T on go or on one of its parents, or null.
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null) return null;
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			T[] found = t.gameObject.GetComponents<T>();
			if (found.Length > 0) return found[0];
		}
		return null;
	}

	// A copy of prefab under parent, at the parent's origin, on the parent's layer.
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		if (parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	// Moves the widgets and panels under go above every other one of the same NGUI tree.
	public static void BringForward(GameObject go)
	{
		if (go == null) return;
		Transform root = go.transform;
		while (root.parent != null) root = root.parent;

		int maxWidget = int.MinValue, minWidget = int.MaxValue;
		foreach (UIWidget w in root.gameObject.GetComponentsInChildren<UIWidget>(true))
		{
			if (IsUnder(w.transform, go.transform)) minWidget = Mathf.Min(minWidget, w.depth);
			else maxWidget = Mathf.Max(maxWidget, w.depth);
		}
		if (minWidget != int.MaxValue && maxWidget != int.MinValue && minWidget <= maxWidget)
		{
			foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>(true)) w.depth += maxWidget + 1 - minWidget;
		}

		int maxPanel = int.MinValue, minPanel = int.MaxValue;
		foreach (UIPanel p in root.gameObject.GetComponentsInChildren<UIPanel>(true))
		{
			if (IsUnder(p.transform, go.transform)) minPanel = Mathf.Min(minPanel, p.depth);
			else maxPanel = Mathf.Max(maxPanel, p.depth);
		}
		if (minPanel != int.MaxValue && maxPanel != int.MinValue && minPanel <= maxPanel)
		{
			foreach (UIPanel p in go.GetComponentsInChildren<UIPanel>(true)) p.depth += maxPanel + 1 - minPanel;
		}
	}

	private static bool IsUnder(Transform t, Transform top)
	{
		for (; t != null; t = t.parent)
		{
			if (t == top) return true;
		}
		return false;
	}
}
