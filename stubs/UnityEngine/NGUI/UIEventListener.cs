// Stand-in for the NGUI plug-in: UIEventListener, code-wired click handlers of an object.
// NGUI sends "OnClick" to the clicked object; this component hands it on to onClick.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener[] found = go.GetComponents<UIEventListener>();
		if (found.Length > 0) return found[0];
		return go.AddComponent<UIEventListener>();
	}

	void OnClick()
	{
		if (onClick != null) onClick(gameObject);
	}
}
