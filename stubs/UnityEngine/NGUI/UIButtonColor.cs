// Stand-in for the NGUI plug-in: UIButtonColor, the button tints for the normal, hover and pressed states.
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
	public Color hover = Color.white;
	public Color pressed = Color.white;

	private Color mDefaultColor = Color.white;

	public Color defaultColor
	{
		get { return mDefaultColor; }
		set { mDefaultColor = value; }
	}
}
