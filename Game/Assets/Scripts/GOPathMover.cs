/*
 * Moves a target object along a polyline of path points, forward to the end or backward to home,
 * at a constant speed along the arc length. Create gathers the points, either by building them
 * from a six-column pay line or by finding children named p0, p1 and so on. It then spawns the
 * target prefab and calls Init, which turns the points into nodes carrying segment lengths and
 * cumulative distances. OnEnable and Update then step a four-state machine, sending messages named
 * GOPathMoverToEnd, GOPathMoverAtEnd and CCPManAtHome to the receiver.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GOPathMover : MonoBehaviour
{
	private enum State
	{
		AtHome,
		GoingToEnd,
		AtEnd,
		GoingToHome
	}

	/// <summary>
	/// Builds eight path points for one pay line, one per column row taken from
	/// LocalMachineSix.mPayLines plus an extra start and end point. columnWidth is (-0.5 + -4.75)/6
	/// = -0.875, so x runs leftward: column 0 is at -0.9375 and the end point at -5.75. rowHeight
	/// is 3.5/4 = 0.875. The vertical offset is taken from the first column's row and applied to
	/// every point.
	/// </summary>
	private static List<GameObject> GetPathGos(int aPayLineIndex, GameObject aPayLineMan, GameObject aRoot)
	{
		List<GameObject> list = new List<GameObject>();
		float left = -0.5f;
		float right = -4.75f;
		float bottom = 1f;
		float top = 4.5f;
		float depth = 0.05f;
		float columnWidth = (left + right) / 6f;
		float rowHeight = Mathf.Abs(bottom - top) / 4f;
		float[] rowOffsets = new float[]
		{
			-0.875f,
			0f,
			0.875f
		};
		float rowOffset = 0f;
		int nameOffset = 0;
		Vector3 localEulerAngles = new Vector3(0f, 0f, 0f);
		int row = -1;

		for (int i = 0; i < 6; i++)
		{
			row = LocalMachineSix.mPayLines[aPayLineIndex][i];

			if (i == 0)
			{
				rowOffset = rowOffsets[row];
				GameObject startGo = new GameObject();
				startGo.transform.parent = aPayLineMan.transform;
				startGo.name = "pathGo_" + aPayLineIndex + "_" + (i + nameOffset).ToString();
				// For row 1, y is 4.5 - 0.4375 - 0.875 - 0.4375 + 0 = 2.75. The middle columns
				// leave out one half-row term, so they sit half a row higher than the first and
				// last columns in the same row.
				Vector3 startPos = new Vector3(left, top - rowHeight / 2f - (float)row * rowHeight - rowHeight / 2f + rowOffset, depth);
				startGo.transform.localPosition = startPos;
				startGo.transform.localEulerAngles = localEulerAngles;
				list.Add(startGo);
				GameObject firstGo = new GameObject();
				firstGo.transform.parent = aPayLineMan.transform;
				firstGo.name = "pathGo_" + aPayLineIndex + "_" + (i + nameOffset).ToString();
				Vector3 firstPos = new Vector3(left + (float)i * columnWidth + columnWidth / 2f, top - rowHeight / 2f - (float)row * rowHeight - rowHeight / 2f + rowOffset, depth);
				firstGo.transform.localPosition = firstPos;
				firstGo.transform.localEulerAngles = localEulerAngles;
				list.Add(firstGo);
			}
			else if (i > 0 && i < 5)
			{
				GameObject middleGo = new GameObject();
				middleGo.transform.parent = aPayLineMan.transform;
				middleGo.name = "pathGo_" + aPayLineIndex + "_" + (i + nameOffset).ToString();
				Vector3 middlePos = new Vector3(left + (float)i * columnWidth + columnWidth / 2f, top - (float)row * rowHeight - rowHeight / 2f + rowOffset, depth);
				middleGo.transform.localPosition = middlePos;
				middleGo.transform.localEulerAngles = localEulerAngles;
				list.Add(middleGo);
			}
			else
			{
				GameObject lastGo = new GameObject();
				lastGo.transform.parent = aPayLineMan.transform;
				lastGo.name = "pathGo_" + aPayLineIndex + "_" + (i + nameOffset).ToString();
				Vector3 lastPos = new Vector3(left + (float)i * columnWidth + columnWidth / 2f, top - rowHeight / 2f - (float)row * rowHeight - rowHeight / 2f + rowOffset, depth);
				lastGo.transform.localPosition = lastPos;
				lastGo.transform.localEulerAngles = localEulerAngles;
				list.Add(lastGo);
				GameObject endGo = new GameObject();
				endGo.transform.parent = aPayLineMan.transform;
				endGo.name = "pathGo_" + aPayLineIndex + "_" + (i + nameOffset).ToString();
				Vector3 endPos = new Vector3(left + 6f * columnWidth, top - rowHeight / 2f - (float)row * rowHeight - rowHeight / 2f + rowOffset, depth);
				endGo.transform.localPosition = endPos;
				endGo.transform.localEulerAngles = localEulerAngles;
				list.Add(endGo);
			}
		}

		// If an object named "Right" exists under the root, it is moved to x -5.8, just past the
		// end point.
		GameObject rightGo = MyTools.FindObjectReq(aRoot, "Right");
		if (rightGo != null)
		{
			Vector3 localPosition = rightGo.transform.localPosition;
			localPosition.x = -5.8f;
			localPosition.y = list[list.Count - 1].transform.localPosition.z;
			rightGo.transform.localPosition = localPosition;
		}

		return list;
	}

	/// <summary>
	/// Returns null unless at least two points are found and the prefab spawns. The mover is added
	/// to aRoot, and aRoot must also carry a PayLine, which is given the spawned target. The
	/// non-six path stops at the first missing "p" index, with a limit of 100.
	/// </summary>
	public static GOPathMover Create(GameObject aRoot, GameObject aPathRoot, string aTargetPrefab, float aSpeed, int aPayLineIndex, GameObject aPayLineMan, bool aIsSix = false)
	{
		List<GameObject> list = new List<GameObject>();

		if (aIsSix)
		{
			list = GOPathMover.GetPathGos(aPayLineIndex, aPathRoot, aRoot);
		}
		else
		{
			for (int i = 0; i < 100; i++)
			{
				string aName = "p" + i;
				GameObject pathGo = MyTools.FindObjectReq(aPathRoot, aName);

				if (pathGo != null)
				{
					list.Add(pathGo);
				}
				else
				{
					break;
				}
			}
		}

		if (list.Count > 1)
		{
			GameObject target = MyTools.AddChildPrefab(aRoot, aTargetPrefab, -1, true);

			if (target != null)
			{
				GOPathMover mover = aRoot.AddComponent<GOPathMover>();
				aRoot.GetComponent<PayLine>().mGoPathPayLineEffect = target;

				if (mover != null)
				{
					mover.mSpeed = aSpeed;
					mover.mTarget = target;
					mover.mPathObj = list.ToArray();
					mover.Init();
					return mover;
				}

				UnityEngine.Object.Destroy(target);
			}
		}

		return null;
	}

	/// <summary>
	/// The node array is one longer than the point list: nodes 0 and 1 both sit on the first point,
	/// so segment 1 has zero length and SetTransform(1, 0) is the home pose. For points at x 0, 3
	/// and 7, the segment lengths are 0, 0, 3 and 4, the cumulative distances are 0, 0, 3 and 7,
	/// and mLength is 7.
	/// </summary>
	private void Init()
	{
		this.mReceiver = null;
		this.mLength = 0f;
		this.mCCPNode = new CCPNode[this.mPathObj.Length + 1];

		for (int i = 0; i < this.mCCPNode.Length; i++)
		{
			if (i == 0)
			{
				this.mCCPNode[i] = new CCPNode(this.mPathObj[0].transform.localPosition, this.mPathObj[0].transform.localRotation);
				this.mCCPNode[i].mDistance = 0f;
				this.mCCPNode[i].mFullDistance = 0f;
			}
			else
			{
				this.mCCPNode[i] = new CCPNode(this.mPathObj[i - 1].transform.localPosition, this.mPathObj[i - 1].transform.localRotation);
				CCPNode node = this.mCCPNode[i];
				CCPNode previous = this.mCCPNode[i - 1];
				Vector3 delta = node.mPos - previous.mPos;
				node.mFullDistance = (node.mDistance = delta.magnitude);
				node.mFullDistance += previous.mFullDistance;
				this.mLength = node.mFullDistance;
			}
		}

		this.mDirection = true;
		this.mState = GOPathMover.State.AtHome;
	}

	public void SetDirection(bool aDirection = true)
	{
		this.mDirection = aDirection;
	}

	/// <summary>
	/// If the target is not already at the start for the chosen direction, it is teleported there
	/// and hidden. mGoCount then makes Update keep it hidden for two frames before showing it and
	/// starting the move.
	/// </summary>
	private void OnEnable()
	{
		this.mGoCount = 0;

		if (this.mDirection)
		{
			if (this.mState != GOPathMover.State.AtHome)
			{
				this.TeleportToHome(this.mTarget);
				this.mTarget.SetActive(false);
				this.mGoCount = 1;
			}
			else
			{
				this.GoEnd(this.mTarget);
			}
		}
		else if (this.mTarget != null)
		{
			if (this.mState != GOPathMover.State.AtEnd)
			{
				this.TeleportToEnd(this.mTarget);
				this.mTarget.SetActive(false);
				this.mGoCount = 1;
			}
			else
			{
				this.GoHome(this.mTarget);
			}
		}
	}

	private void OnDisable()
	{
		if (this.mDirection)
		{
			this.TeleportToHome(this.mTarget);
		}
		else
		{
			this.TeleportToEnd(this.mTarget);
		}
	}

	/// <summary>
	/// With mGoCount at 1, the first Update raises it to 2 and the second to 3. At that point the
	/// target is reactivated and sent on its way.
	/// </summary>
	private void Update()
	{
		if (this.mGoCount > 0)
		{
			this.mTarget.SetActive(false);
			this.mGoCount++;

			if (this.mGoCount > 2)
			{
				this.mGoCount = 0;
				this.mTarget.SetActive(true);

				if (this.mDirection)
				{
					this.GoEnd(this.mTarget);
				}
				else
				{
					this.GoHome(this.mTarget);
				}
			}
		}

		if (this.mState == GOPathMover.State.GoingToEnd)
		{
			this.DoGoToEnd();
		}
		else if (this.mState == GOPathMover.State.GoingToHome)
		{
			this.DoGoToHome();
		}
	}

	private void SetTransform(int aNdx, float aTime)
	{
		this.mTarget.transform.localPosition = Vector3.Lerp(this.mCCPNode[aNdx - 1].mPos, this.mCCPNode[aNdx].mPos, aTime);
		this.mTarget.transform.localRotation = Quaternion.Slerp(this.mCCPNode[aNdx - 1].mRot, this.mCCPNode[aNdx].mRot, aTime);
	}

	/// <summary>
	/// mSpeed is copied into mFullTime, so it is the total seconds for the whole trip, whatever the
	/// path length.
	/// </summary>
	private float GetDT()
	{
		return Time.deltaTime / this.mFullTime;
	}

	public void GoEnd(GameObject aReceiver)
	{
		if (this.mState == GOPathMover.State.AtHome)
		{
			this.mReceiver = aReceiver;
			this.mFullTime = this.mSpeed;
			this.mState = GOPathMover.State.GoingToEnd;
			this.mActDistance = 0f;
			this.mActNdx = 1;

			if (this.mReceiver != null)
			{
				// The target is passed as the receiver, so every component on the target that has
				// a method of this name runs.
				this.mReceiver.SendMessage("GOPathMoverToEnd", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	/// <summary>
	/// Distance is advanced along the arc length, and the search starts from the current segment
	/// because distance only grows. For distance 5 with the nodes from Init, node 3 (cumulative 7)
	/// is the first at or beyond 5. That leaves 2 remaining of a length-4 segment, so t is 0.5 and
	/// the target sits at x 5. Zero-length segments give t 0 rather than dividing by zero.
	/// </summary>
	private void DoGoToEnd()
	{
		float dt = this.GetDT();
		this.mActDistance += this.mLength * dt;

		if (this.mActDistance >= this.mLength)
		{
			if (this.mReceiver != null)
			{
				this.mReceiver.SendMessage("GOPathMoverAtEnd", SendMessageOptions.DontRequireReceiver);
			}

			this.SetTransform(this.mCCPNode.Length - 1, 1f);
			this.mState = GOPathMover.State.AtEnd;
		}
		else
		{
			for (int i = this.mActNdx; i < this.mCCPNode.Length; i++)
			{
				if (this.mCCPNode[i].mFullDistance >= this.mActDistance)
				{
					this.mActNdx = i;
					float remaining = this.mCCPNode[i].mFullDistance - this.mActDistance;
					float time;

					if (this.mCCPNode[i].mDistance > 0f)
					{
						time = 1f - remaining / this.mCCPNode[i].mDistance;
					}
					else
					{
						time = 0f;
					}

					this.SetTransform(this.mActNdx, time);
					break;
				}
			}
		}
	}

	public void TeleportToEnd(GameObject aReceiver)
	{
		if (aReceiver != null)
		{
			aReceiver.SendMessage("CCPManTeleportToHome", SendMessageOptions.DontRequireReceiver);
		}

		this.SetTransform(this.mCCPNode.Length - 1, 0f);
		this.mState = GOPathMover.State.AtEnd;
	}

	public void GoHome(GameObject aReceiver)
	{
		if (this.mState == GOPathMover.State.AtEnd)
		{
			this.mReceiver = aReceiver;
			this.mFullTime = this.mSpeed;
			this.mState = GOPathMover.State.GoingToHome;
			this.mActDistance = this.mLength;
			this.mActNdx = this.mCCPNode.Length - 1;
		}
	}

	/// <summary>
	/// The segment is found by walking backward. The test requires the remaining distance to be
	/// less than the segment length, so a matching segment always has a positive length and the
	/// division is safe. The zero-length segment 1 never matches, and the move ends once the
	/// distance reaches 0, snapping to home.
	/// </summary>
	private void DoGoToHome()
	{
		float dt = this.GetDT();
		this.mActDistance -= this.mLength * dt;

		if (this.mActDistance <= 0f)
		{
			if (this.mReceiver != null)
			{
				this.mReceiver.SendMessage("CCPManAtHome", SendMessageOptions.DontRequireReceiver);
			}

			this.SetTransform(1, 0f);
			this.mState = GOPathMover.State.AtHome;
		}
		else
		{
			for (int i = this.mActNdx; i > 0; i--)
			{
				if (this.mCCPNode[i].mFullDistance - this.mActDistance < this.mCCPNode[i].mDistance)
				{
					this.mActNdx = i;
					float remaining = this.mCCPNode[i].mFullDistance - this.mActDistance;
					float time = 1f - remaining / this.mCCPNode[i].mDistance;
					this.SetTransform(this.mActNdx, time);
					break;
				}
			}
		}
	}

	public void TeleportToHome(GameObject aReceiver)
	{
		if (aReceiver != null)
		{
			aReceiver.SendMessage("CCPManTeleportToHome", SendMessageOptions.DontRequireReceiver);
		}

		this.SetTransform(1, 0f);
		this.mState = GOPathMover.State.AtHome;
	}

	/// <summary>
	/// Returns how far along the path the target is in x, as a fraction of the x span from the
	/// first node to the last.
	/// </summary>
	public float GetXProgress()
	{
		float width = this.mCCPNode[this.mCCPNode.Length - 1].mPos.x - this.mCCPNode[0].mPos.x;
		return (this.mTarget.transform.localPosition.x - this.mCCPNode[0].mPos.x) / width;
	}

	private float mSpeed;
	private GameObject[] mPathObj;
	private GameObject mTarget;
	private GOPathMover.State mState;
	private float mLength;
	private float mActDistance;
	private float mFullTime;
	private int mActNdx;
	private GameObject mReceiver;
	private CCPNode[] mCCPNode;
	private bool mDirection;
	private int mGoCount;
}
