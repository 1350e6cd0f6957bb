/*
 * Plays an image sequence on a renderer's main texture. In Start, it loads frames as raw bytes
 * from TextAssets named by the base name plus a frame number, then decodes each one into a single
 * reused Texture2D when the frame changes. Update steps frames at FPS and either wraps to the
 * start frame or sets mStopped at the last one.
 */
using System.Collections.Generic;
using UnityEngine;

public class SVideo : MonoBehaviour
{
	// Public
	public GameObject RendererObject;
	public string Name;
	public int Frames;
	public int FPS;
	public bool Loop;
	
	[HideInInspector]
	public bool mStopped = false;
	
	// Private
	private List< byte[] > mFrames;
	private int mLeadingZeros;
	private string mNameBase;
	private int mActFrame;
	private float mStep;
	private float mTime;
	private int mStartFrame;
	
	/// <summary>
	/// Adds a child named "SVideo_" plus the name and fills its fields; the frames are loaded
	/// later, in the component's Start.
	/// </summary>
	static public SVideo Create (GameObject aRoot, GameObject aRendererObject, string aName, int aStartFrame, int aFrames, int aFPS, bool aLoop)
	{
		GameObject go1 = MyTools.AddChild (aRoot, "SVideo_" + aName);
		go1.AddComponent< SVideo > ();
		SVideo v = go1.GetComponent< SVideo > ();
		v.RendererObject = aRendererObject;
		v.Name = aName;
		v.Frames = aFrames;
		v.FPS = aFPS;
		v.Loop = aLoop;
		v.mStartFrame = aStartFrame;
		v.mNameBase = aName;
		return v;
	}
	
	private void Start()
	{
		LoadFrames ();
		mActFrame = mStartFrame;
		mTime = 0;
		// At 25 FPS each frame lasts 0.04 seconds; Update subtracts the step, so leftover time
		// carries over.
		mStep = 1f / (float)FPS;
		mStopped = false;

		// Make texture if there isn't any
		if (RendererObject.GetComponent<Renderer>().material.mainTexture == null)
		{
			// LoadImage needs an existing Texture2D; this 8x8 texture takes the decoded image's
			// size.
			Texture2D tex = new Texture2D (8, 8);
			RendererObject.GetComponent <Renderer> ().material.mainTexture = tex;
		}

		SetFrame ();
	}
	
	private void Update()
	{
		mTime += Time.deltaTime;
		
		if (mTime >= mStep)
		{
			mTime -= mStep;
			
			// The last frame index is mStartFrame + Frames - 1; a stopped video keeps reloading
			// that same frame.
			if (mActFrame < (mStartFrame + Frames - 1))
			{
				mActFrame++;
			}
			else if (Loop)
			{
				mActFrame = mStartFrame;
			}
			else
			{
				mStopped = true;
			}

			SetFrame ();
		}
	}
	
	private void LoadFrames()
	{
		mFrames = new List< byte[] > ();
		
		for (int i = mStartFrame; i < mStartFrame + Frames; i++)
		{
			// A base name of "smoke" with start frame 3 and two frames loads "smoke3" and
			// "smoke4".
			string s = mNameBase + i;
			TextAsset ta = MyTools.GetResource (s, typeof (TextAsset)) as TextAsset;
			
			if (ta != null)
			{
				mFrames.Add (ta.bytes);
			}
			else
			{
				Debug.Log ("LoadFrames Bad TextAsset:" + s);
			}
		}
	}
	
	private void SetFrame()
	{
		Texture2D tex = RendererObject.GetComponent<Renderer>().material.mainTexture as Texture2D;
		tex.LoadImage (mFrames[mActFrame - mStartFrame]);
	}
} // End.
