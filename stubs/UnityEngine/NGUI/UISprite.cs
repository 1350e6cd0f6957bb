// Stand-in for the NGUI plug-in: UISprite, a widget that shows one sprite of an atlas.
using UnityEngine;

public class UISprite : UIWidget
{
	private UIAtlas mAtlas;
	private string mSpriteName;

	public UIAtlas atlas
	{
		get { return mAtlas; }
		set { mAtlas = value; }
	}

	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}
}
