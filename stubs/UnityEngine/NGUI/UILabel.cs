// Stand-in for the NGUI plug-in: UILabel, a widget that shows a text in a bitmap font.
using UnityEngine;

public class UILabel : UIWidget
{
	private string mText = "";
	private UIFont mFont;
	private int mFontSize = 16;
	private NGUIText.Alignment mAlignment = NGUIText.Alignment.Automatic;

	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}

	public UIFont bitmapFont
	{
		get { return mFont; }
		set { mFont = value; }
	}

	public int fontSize
	{
		get { return mFontSize; }
		set { mFontSize = value; }
	}

	public NGUIText.Alignment alignment
	{
		get { return mAlignment; }
		set { mAlignment = value; }
	}
}
