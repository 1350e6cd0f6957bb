// Stand-in for the NGUI plug-in: UIWidget, a drawn rectangle with colour, size and draw depth.
using UnityEngine;

public class UIWidget : UIRect
{
	private Color mColor = Color.white;
	private int mWidth = 100;
	private int mHeight = 100;
	private int mDepth;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public override float alpha
	{
		get { return mColor.a; }
		set { mColor.a = value; }
	}

	public int width
	{
		get { return mWidth; }
		set { mWidth = value; }
	}

	public int height
	{
		get { return mHeight; }
		set { mHeight = value; }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public void SetDimensions(int w, int h)
	{
		mWidth = w;
		mHeight = h;
	}
}
