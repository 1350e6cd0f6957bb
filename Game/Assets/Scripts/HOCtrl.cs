/*
 * Drives a camera rig by dragging a point around the screen and blending between five camera
 * anchors, with an optional field-of-view zoom. The pointer position maps to weights for five
 * screen points, the centre and the four corners. Apply then mixes the anchors' positions and
 * rotations by those weights. SetActive must be called after Start, because Start builds the
 * screen points, and the rig only responds while it is active. Move2Base glides the point back to
 * the centre.
 */
using System;
using UnityEngine;

public class HOCtrl : MonoBehaviour
{
	public HOCtrl()
	{
	}

	private void Start()
	{
		// Exactly five camera anchors are required; with any other count the component removes
		// itself.
		if (this.CamPos.Length != 5)
		{
			UnityEngine.Object.Destroy(this);
		}
		else
		{
			this.mPosData = new HOCtrl.PosData[5];
			for (int i = 0; i < this.mPosData.Length; i++)
			{
				this.mPosData[i] = new HOCtrl.PosData();
			}
			this.mSize.x = (float)Screen.width;
			this.mSize.y = (float)Screen.height;
			this.mPosData[0].mPos.x = this.mSize.x / 2f;
			this.mPosData[0].mPos.y = this.mSize.y / 2f;
			// The screen points use Unity's screen coordinates, where y grows upward: index 1 is
			// (width, 0), 2 is (0, 0), 3 is (width, height) and 4 is (0, height).
			this.mPosData[4].mPos.x = 0f;
			this.mPosData[4].mPos.y = (float)Screen.height;
			this.mPosData[3].mPos.x = (float)Screen.width;
			this.mPosData[3].mPos.y = (float)Screen.height;
			this.mPosData[2].mPos.x = 0f;
			this.mPosData[2].mPos.y = 0f;
			this.mPosData[1].mPos.x = (float)Screen.width;
			this.mPosData[1].mPos.y = 0f;
			this.mActPos = this.mPosData[0].mPos;
			// The return speed is 1.25 screen diagonals per second. mStep is static, so every
			// instance shares the value set by the most recent Start.
			HOCtrl.mStep = this.mSize.magnitude * 1.25f;
			this.mWorking = false;
			this.mTargetFOV = 0f;
			this.mActFOV = 0f;
		}
	}

	private void Update()
	{
		// The view is blended from mActFOV to mTargetFOV over FOVTime seconds. When the blend
		// finishes, mActFOV is set equal to the target, which stops further updates.
		if (this.mActFOV != this.mTargetFOV)
		{
			this.mFOVTime += Time.deltaTime / this.FOVTime;
			float fieldOfView;
			if (this.mFOVTime < 1f)
			{
				fieldOfView = Mathf.Lerp(this.mActFOV, this.mTargetFOV, this.mFOVTime);
			}
			else
			{
				fieldOfView = (this.mActFOV = this.mTargetFOV);
			}
			DGame.GetMyMainCamera().fieldOfView = fieldOfView;
		}

		if (!this.mWorking)
		{
			return;
		}

		switch (this.mState)
		{
		case HOCtrl.State.WaitforClick:
			this.WaitForClick();
			break;

		case HOCtrl.State.Move:
			this.Move();
			break;

		case HOCtrl.State.MoveBack:
			this.MoveBack();
			break;
		}
	}

	/// <summary>
	/// The offset between the pointer and the current point is stored, so dragging moves the point
	/// relative to where it was and does not jump to the pointer.
	/// </summary>
	private void WaitForClick()
	{
		if (Input.anyKeyDown || Input.touchCount > 0)
		{
			if (Input.touchCount > 0)
			{
				this.mOffset.x = this.mActPos.x - Input.GetTouch(0).position.x;
				this.mOffset.y = this.mActPos.y - Input.GetTouch(0).position.y;
			}
			else
			{
				this.mOffset.x = this.mActPos.x - Input.mousePosition.x;
				this.mOffset.y = this.mActPos.y - Input.mousePosition.y;
			}

			this.mState = HOCtrl.State.Move;
		}
	}

	private void Move()
	{
		if (Input.anyKey || Input.touchCount > 0)
		{
			if (Input.touchCount > 0)
			{
				this.mActPos.x = Input.GetTouch(0).position.x + this.mOffset.x;
				this.mActPos.y = Input.GetTouch(0).position.y + this.mOffset.y;
			}
			else
			{
				this.mActPos.x = Input.mousePosition.x + this.mOffset.x;
				this.mActPos.y = Input.mousePosition.y + this.mOffset.y;
			}

			if (this.mActPos.x < 0f)
			{
				this.mActPos.x = 0f;
			}
			else if (this.mActPos.x > this.mSize.x)
			{
				this.mActPos.x = this.mSize.x;
			}

			if (this.mActPos.y < 0f)
			{
				this.mActPos.y = 0f;
			}
			else if (this.mActPos.y > this.mSize.y)
			{
				this.mActPos.y = this.mSize.y;
			}

			this.CalculateWeight();
			this.Apply();
		}
		else
		{
			this.mState = HOCtrl.State.WaitforClick;
		}
	}

	/// <summary>
	/// The point moves toward the centre at mStep per second. It snaps to the centre and stops once
	/// it is within three frames' travel.
	/// </summary>
	private void MoveBack()
	{
		Vector2 direction = this.mPosData[0].mPos - this.mActPos;
		float distance = direction.magnitude;
		direction.Normalize();

		if (distance <= 3f * HOCtrl.mStep * Time.deltaTime)
		{
			this.mActPos = this.mPosData[0].mPos;
			this.mState = HOCtrl.State.NOP;
		}
		else
		{
			this.mActPos += direction * HOCtrl.mStep * Time.deltaTime;
		}

		this.CalculateWeight();
		this.Apply();
	}

	/// <summary>
	/// Gives a bilinear falloff: 1 at zero distance, falling to 0 at aSize in either axis, and
	/// clamped to the range 0 to 1.
	/// </summary>
	private float GetWeight(Vector2 aDiff, Vector2 aSize)
	{
		float weight = (1f - Mathf.Abs(aDiff.x) / aSize.x) * (1f - Mathf.Abs(aDiff.y) / aSize.y);

		if (weight < 0f)
		{
			weight = 0f;
		}
		else if (weight > 1f)
		{
			weight = 1f;
		}

		return weight;
	}

	/// <summary>
	/// The centre uses half the screen as its range. Each corner's weight is scaled by one minus
	/// the centre weight, and then all weights are normalised to sum to 1. On an 800x600 screen
	/// with the point at the centre, the centre weight is 1 and all corners 0. At (0,0), the
	/// centre's diff of (-400,-300) gives 0 and corner 2 gets 1.
	/// </summary>
	private void CalculateWeight()
	{
		float total = 0f;

		for (int i = 0; i < this.mPosData.Length; i++)
		{
			this.mPosData[i].mDiff = this.mActPos - this.mPosData[i].mPos;
			Vector2 aSize;

			if (i == 0)
			{
				aSize = this.mSize / 2f;
			}
			else
			{
				aSize = this.mSize;
			}

			this.mPosData[i].mWeight = this.GetWeight(this.mPosData[i].mDiff, aSize);

			if (i != 0)
			{
				this.mPosData[i].mWeight *= 1f - this.mPosData[0].mWeight;
			}

			total += this.mPosData[i].mWeight;
		}

		for (int j = 0; j < this.mPosData.Length; j++)
		{
			this.mPosData[j].mWeight /= total;
		}
	}

	/// <summary>
	/// The rotation is a running weighted average. Each anchor is slerped in by its weight over the
	/// weight gathered so far, so weights of 0.5 and 0.5 slerp halfway.
	/// </summary>
	private void Apply()
	{
		Vector3 position = Vector3.zero;
		float accumulatedWeight = this.mPosData[0].mWeight;
		Quaternion rotation = this.CamPos[0].transform.rotation;

		for (int i = 0; i < this.mPosData.Length; i++)
		{
			position += this.mPosData[i].mWeight * this.CamPos[i].transform.position;

			if (i > 0)
			{
				Quaternion camRotation = this.CamPos[i].transform.rotation;
				float weight = this.mPosData[i].mWeight;
				float combinedWeight = accumulatedWeight + weight;

				if (combinedWeight > 0f)
				{
					rotation = Quaternion.Slerp(rotation, camRotation, weight / combinedWeight);
				}

				accumulatedWeight += weight;
			}
		}

		base.gameObject.transform.position = position;
		base.gameObject.transform.rotation = rotation;
	}

	public void SetActive(bool aOnOff)
	{
		if (aOnOff)
		{
			this.mState = HOCtrl.State.WaitforClick;
			this.mActPos = this.mPosData[0].mPos;
			this.CalculateWeight();
			this.Apply();
			this.mWorking = true;
		}
		else
		{
			this.mWorking = false;
		}
	}

	public void Move2Base()
	{
		this.mState = HOCtrl.State.MoveBack;
	}

	/// <summary>
	/// Zooming in saves the camera's current field of view, and zooming out returns to it. Nothing
	/// happens when FOV is 0 or less.
	/// </summary>
	public void SetFOV(bool aOnOff)
	{
		if (this.FOV > 0f)
		{
			if (aOnOff)
			{
				this.mBaseFOV = (this.mActFOV = DGame.GetMyMainCamera().fieldOfView);
				this.mTargetFOV = this.FOV;
				this.mFOVTime = 0f;
			}
			else
			{
				this.mActFOV = this.mTargetFOV;
				this.mTargetFOV = this.mBaseFOV;
				this.mFOVTime = 0f;
			}
		}
	}

	public GameObject[] CamPos;

	public int Id;

	public float FOV;

	private static float mStep;

	private HOCtrl.State mState;

	private Vector2 mOffset;

	private Vector2 mActPos;
	private Vector2 mSize;
	private HOCtrl.PosData[] mPosData;
	private bool mWorking;
	private float mActFOV;
	private float mTargetFOV;
	private float mBaseFOV;
	private float mFOVTime;

	public float FOVTime = 1f;

	private enum CPos
	{
		Center,
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight,
		Count
	}

	public class PosData
	{
		public PosData()
		{
		}

		public Vector2 mPos;
		public Vector2 mDiff;
		public float mWeight;
	}

	private enum State
	{
		WaitforClick,
		Move,
		MoveBack,
		NOP
	}
}
