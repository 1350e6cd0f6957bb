/*
 * Moves its game object along a path given in viewport coordinates. Start turns each point into a
 * world point at Depth in front of the camera, or destroys the object when no camera is found.
 * Update interpolates between consecutive points at Step world units per second and destroys the
 * object at the last point.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScreenSpaceMover : MonoBehaviour
{
    static public bool mFullSpeed = false;
	
	public GameObject CameraObject;
	public float Depth;
	public float Step;
	public float Offset;
	public List< Vector2 > Positions;
	
	private List< Vector3 > mWorldPositions;
	private int mNdx;
	private float mTime;
	private float mFullStep;
	
	private void Start()
	{
		Camera cam = null;
		
		if (CameraObject == null)
		{
			cam = DGame.GetMyMainCamera ();
		}
		else
		{
			cam = CameraObject.GetComponent< Camera > ();
		}
		
		if (cam != null)
		{
			mWorldPositions = new List< Vector3 > ();
			
			for (int a = 0; a < Positions.Count; a++)
			{
				Vector2 v;
				v.x = Positions[a].x;
				v.y = Positions[a].y;
				
				// Each coordinate is pulled Offset toward the centre, so an Offset of 0.1 turns
				// (0.2, 0.9) into (0.3, 0.8).
				if (Positions[a].x < 0.5f)
				{
					v.x += Offset;
				}
				else
				{
					v.x -= Offset;
				}
				
				if (Positions[a].y < 0.5f)
				{
					v.y += Offset;
				}
				else
				{
					v.y -= Offset;
				}
					
				Vector3 pos = cam.ViewportToWorldPoint (new Vector3 (v.x, v.y, Depth));
				mWorldPositions.Add (pos);
			}
			
			// Step arany a kamera FOV-jahoz tartozo Z-vel
			Step *= cam.fieldOfView / 30.0f;
            // Step is scaled by field of view over 30, so 60 degrees doubles it; the scaled value
            // is kept so Update can restore it.
            mFullStep = Step;
            mFullSpeed = true;
			
			mNdx = 0;
			mTime = 0;
			SetPosition ();
		}
		else
		{
			Destroy (gameObject);
		}
	}
	
	private void Update()
	{
        // While the static flag is set (Start sets it), Step is reset to the scaled value each
        // frame.
        if (mFullSpeed)
        {
            Step = mFullStep;
        }

		// Step-es erteku borditasnal
		float dist = (mWorldPositions[mNdx + 1] - mWorldPositions[mNdx]).magnitude;
		// Progress grows by deltaTime times Step over the segment length, so a 4-unit segment with
		// Step 2 takes 2 seconds; the path needs at least two points.
		mTime += Time.deltaTime * Step / dist;
		
		if (mTime >= 1)
		{
			mNdx++;
			if (mNdx >= (mWorldPositions.Count - 1))
			{
				Destroy (gameObject);
				return;
			}
			
			mTime -= 1f;
		}
		
		SetPosition ();
	}
	
	private void SetPosition()
	{
		Vector3 p = gameObject.transform.position;
		Vector3 p1 = mWorldPositions[mNdx];
		Vector3 p2 = mWorldPositions[mNdx + 1];
		
		p = Vector3.Lerp (p1, p2, mTime);
		gameObject.transform.position = p;
	}
} // End.
