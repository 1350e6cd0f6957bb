// Stand-in for the NGUI plug-in: UISpriteAnimation, a flip-book over the sprites of an atlas.
// The atlas art is not in the repo, so there are no frames to flip: only its settings are kept.
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
	private int mFPS = 30;
	private bool mLoop = true;

	public int framesPerSecond
	{
		get { return mFPS; }
		set { mFPS = value; }
	}

	public bool loop
	{
		get { return mLoop; }
		set { mLoop = value; }
	}
}
