// Stand-in for the NGUI plug-in: UIPanel, the container that orders and fades the widgets under it.
using UnityEngine;

public class UIPanel : UIRect
{
	private float mAlpha = 1f;
	private int mDepth;

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp(value, 0f, 1f); }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}
}
