/*
 * Spawns a bird prefab chosen by type, with a feather-puff particle object, and flies it away from
 * the camera. Create builds the bird, positions it, attaches this component and spawns the
 * particle object. Start then picks a random speed and turn rates. Each Update runs a small phase
 * machine that starts the wing animation after a short delay, moves the bird through Fly, grows
 * its scale and steers it by integrating pitch and yaw. The particle object follows the bird's x
 * and z but keeps the height it was spawned at.
 */
using System;
using UnityEngine;

public class FlyOut : MonoBehaviour
{
	public FlyOut()
	{
	}

	/// <summary>
	/// Types 7 and above use the toucan, and 6, 5 and 4 each use their own prefab. Every prefab is
	/// pushed 3.2 forward in z and turned 180 degrees to face back. Both animations are started at
	/// speed 0, so the bird is frozen on the first frame until Update sets a speed.
	/// </summary>
	public static FlyOut Create(GameObject aRoot, Vector3 aPos, int aType, int aTX, int aTY)
	{
		GameObject gameObject = null;
		FlyOut flyOut = null;
		string particlePrefab = string.Empty;

		if (aType >= 7)
		{
			gameObject = MyTools.AddChildPrefab(aRoot, "Toucan", -1, true);
			aPos.y -= 0.3f;
			particlePrefab = "blackFeatherPuff";
			gameObject.GetComponent<Animation>().Play("flyStart");
			gameObject.GetComponent<Animation>()["flyStart"].speed = 0f;
		}
		else if (aType == 6)
		{
			gameObject = MyTools.AddChildPrefab(aRoot, "Cockatoo", -1, true);
			aPos.y -= 0.2f;
			particlePrefab = "whiteFeatherPuff";
		}
		else if (aType == 5)
		{
			gameObject = MyTools.AddChildPrefab(aRoot, "Parrot", -1, true);
			aPos.y -= 0.3f;
			particlePrefab = "ParrotFeatherPuff";
		}
		else if (aType == 4)
		{
			gameObject = MyTools.AddChildPrefab(aRoot, "cotinga", -1, true);
			aPos.y -= 0.4f;
			aPos.x -= 0.4f;
			particlePrefab = "RedFeatherPuff";
		}

		aPos.z += 3.2f;
		gameObject.transform.position = aPos;
		gameObject.transform.localEulerAngles = new Vector3(0f, 180f, 0f);

		if (aType == 4)
		{
			gameObject.transform.localEulerAngles = new Vector3(-90f, 180f, 0f);
		}

		flyOut = gameObject.AddComponent<FlyOut>();
		flyOut.mTX = aTX;
		flyOut.mTY = aTY;
		flyOut.mType = aType;
		gameObject.GetComponent<Animation>().Play("fly");
		gameObject.GetComponent<Animation>()["fly"].speed = 0f;
		// The particle object is created with no parent, so it does not move with the bird; Fly
		// copies the bird's x and z onto it every frame.
		flyOut.mGoParticle = MyTools.AddChildPrefab(null, particlePrefab, -1, true);
		flyOut.mGoParticle.transform.localPosition = aPos;
		flyOut.mParticleY = aPos.y;
		return flyOut;
	}

	/// <summary>
	/// The branch only sets the turn rates. For example, when FlyLeft is false the yaw rate is
	/// centred on 7*(mTX-2): mTX 0 gives about -14±3 and mTX 4 about +14±3, so mTX sets which way
	/// and how hard the bird turns.
	/// </summary>
	private void Start()
	{
		this.mPhase = 0;
		this.mTime = 0f;

		if (this.FlyLeft)
		{
			this.mV = UnityEngine.Random.Range(4.5f, 7.5f);
			this.mScale = UnityEngine.Random.Range(0.7f, 0.9f);
			this.mRX = UnityEngine.Random.Range(10f, 15f);
			this.mRXV = UnityEngine.Random.Range(15f, 45f);
			this.mRXV += (float)this.mTX * 5f;
			this.mRZ = 0f;
			this.mRZV = UnityEngine.Random.Range(0f, 3f);
			this.mRZV = this.mRZV + 8f + (float)this.mTX * 2f;
		}
		else
		{
			this.mV = UnityEngine.Random.Range(4.5f, 7.5f);
			this.mScale = UnityEngine.Random.Range(0.7f, 0.9f);
			this.mRX = UnityEngine.Random.Range(10f, 15f);
			this.mRXV = UnityEngine.Random.Range(3f * (float)this.mTY + 15f, 3f * (float)this.mTY + 25f);
			UnityEngine.Debug.Log("           mrxv: " + this.mRXV);
			this.mRZ = 0f;
			this.mRZV = UnityEngine.Random.Range(-3f, 3f);
			this.mRZV += 7f * ((float)this.mTX - 2f);
		}

		// This scale is the starting size; Update grows it by 0.8 per second until it reaches 0.8.
		this.mScale = UnityEngine.Random.Range(0.1f, 0.3f);
		base.transform.localScale = new Vector3(this.mScale, this.mScale, this.mScale);
	}

	private void Update()
	{
		switch (this.mPhase)
		{
			// The bird is moved from the first frame, and its wings start flapping after 0.3 s.
			// Only type 7 exactly plays flyStart and goes to phase 1. Every other type, including
			// types above 7, starts "fly" and skips straight to phase 2.
			case 0:
				this.mTime += Time.deltaTime;

				if (this.mTime >= 0.3f)
				{
					if (this.mType == 7)
					{
						base.GetComponent<Animation>()["flyStart"].speed = UnityEngine.Random.Range(2f, 3f);
						this.mPhase++;
					}
					else
					{
						base.GetComponent<Animation>()["fly"].speed = UnityEngine.Random.Range(1.5f, 3f);
						this.mPhase = 2;
					}
				}

				this.Fly();
				break;

			case 1:
				this.Fly();

				if (!base.GetComponent<Animation>().IsPlaying("flyStart"))
				{
					base.GetComponent<Animation>().Play("fly");
					base.GetComponent<Animation>()["fly"].speed = UnityEngine.Random.Range(1.5f, 3f);
					this.mPhase++;
				}

				break;

			case 2:
				this.Fly();

				// Once the bird is past z -8, it is scheduled for destruction 2 seconds later.
				if (base.transform.position.z <= -8f)
				{
					UnityEngine.Object.Destroy(base.gameObject, 2f);
				}

				break;
		}

		if (this.mScale < 0.8f)
		{
			this.mScale += 0.8f * Time.deltaTime;
			base.transform.localScale = new Vector3(this.mScale, this.mScale, this.mScale);
		}

		// Pitch and yaw are integrated at their rates per second. Yaw is applied as 180 plus mRZ,
		// with a roll of -1.2 times mRZ so the bird banks into the turn. Type 4 keeps its fixed
		// -90 pitch from Create and is not rotated.
		this.mRX -= this.mRXV * Time.deltaTime;
		this.mRZ -= this.mRZV * Time.deltaTime;
		Vector3 localEulerAngles = base.gameObject.transform.localEulerAngles;
		localEulerAngles.x = this.mRX;
		localEulerAngles.y = 180f + this.mRZ;
		localEulerAngles.z = -this.mRZ * 1.2f;

		if (this.mType != 4)
		{
			base.gameObject.transform.localEulerAngles = localEulerAngles;
		}

		if (this.FlyLeft && this.mRZV < 30f)
		{
			// This adds 0.9 per frame, not per second, until the yaw rate reaches 30, so
			// left-flying birds turn ever more sharply.
			this.mRZV += 0.9f;
		}
	}

	/// <summary>
	/// Most types fly along their own forward axis, so steering comes from the rotation set in
	/// Update. Type 4 flies along a fixed direction instead, with y and x drift at one tenth and
	/// one sixth of its z speed.
	/// </summary>
	private void Fly()
	{
		Vector3 position = base.transform.position;

		if (this.mType != 4)
		{
			position += this.mV * base.transform.forward * Time.deltaTime;
		}
		else
		{
			position.z -= this.mV * Time.deltaTime;
			position.x += this.mV / 6f * Time.deltaTime;
			position.y += this.mV / 10f * Time.deltaTime;
		}

		base.transform.position = position;
		this.mGoParticle.transform.localPosition = new Vector3(position.x, this.mParticleY, position.z);
		// Speed grows 1% per frame, compounding, so the bird accelerates faster at higher frame
		// rates.
		this.mV += this.mV * 0.01f;
	}

	public bool FlyLeft;

	private int mPhase;
	private float mV;
	private float mTime;
	private float mScale;
	private float mRX;
	private float mRXV;
	private int mTX;
	private int mTY;
	private float mRZ;
	private float mRZV;
	private int mType;
	private GameObject mGoParticle;
	private float mParticleY;
}
