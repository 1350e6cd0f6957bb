// Stand-in for the NGUI plug-in: UIButton. `current` is the button whose click is being handled:
// the host sets it while it calls the method that the button's inspector wiring names.
using UnityEngine;

public class UIButton : UIButtonColor
{
	public static UIButton current;

	public string normalSprite;
	public string hoverSprite;
	public string pressedSprite;
	public string disabledSprite;
}
