using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// One slot column. Its tiles stand one pitch (mDY) apart, centred on the reel: mTiles[0] hidden above,
// mTiles[1..rows] the visible rows, the last one hidden below. Rolling scrolls them down; the tile
// leaving at the bottom comes back at the top with the next symbol, and after DoStop's wait the
// results come in the same way, bottom row first.
public class Reel : MonoBehaviour
{
	public enum State
	{
		Idle = 0,
		Rolling,
		WaitToStop,
		Stopping,
	}

	public static float mDY = 1f;

	public List<GameObject> mTiles = new List<GameObject>();
	public List<int> mResults = new List<int>();
	public int mReelIndex;
	public State mState = State.Idle;
	public float mMaxSpeed = 20f;
	public float mPre_Wait_Stop_Mul = 1f;
	public float mPre_Wait_Stop_Time = 0f;
	public bool mEnableBlur = true;
	// gets "ReelWarp"(tile index the entering tile stops on, + 100 when it brings a result, else 0)
	public GameObject mWarpReceiver;

	private bool mMoving;
	private float mOffset;
	private int mStopCount;

	private void CreateTiles(int aRows)
	{
		mReelIndex = DGame.mInstance.mReels.IndexOf(this);
		for (int i = 0; i < aRows + 2; i++)
		{
			GameObject tile;
			if (DGame.mGameID == "spa" || DGame.mGameID == "garden")
			{
				// 3D tile: only the holder of the symbol model (SymbolHelper3D)
				tile = MyTools.AddChild(gameObject, "Tile" + i);
				if (DGame.mGameID == "spa")
					tile.AddComponent<TF_Spa_Tile>();
				else
					tile.AddComponent<TF_Blooming_Tile>();
			}
			else
			{
				// atlas tile: the Tile prefab, a quad showing the symbol's sprite frames, still until a win
				tile = MyTools.AddChildPrefab(gameObject, "Prefabs/Tile", -1, true);
				tile.name = "Tile" + i;
				tile.GetComponent<Tile>().Stop();
			}
			mTiles.Add(tile);
		}
	}

	private float GetTileY(int aTileNdx)
	{
		// The centre tile sits at 0, with positive values upward. With 5 tiles (3 rows), tile 0 is
		// at +2 pitches and tile 4 at -2.
		return ((mTiles.Count - 1) / 2f - aTileNdx) * mDY;
	}

	private void PlaceTiles()
	{
		for (int i = 0; i < mTiles.Count; i++)
		{
			mTiles[i].transform.localPosition = new Vector3(0f, GetTileY(i) - mOffset, 0f);
		}
	}

	private TileBase GetTile(int aTileNdx)
	{
		return mTiles[aTileNdx].GetComponent<TileBase>();
	}

	private int GetFillerSymbol(int aTileNdx, bool aAfterResults)
	{
		if (aAfterResults && DGame.mGameID == "spa" && !DGame.IsLocalServer())
		{
			// the strip above the server's stops
			return TFOServer.GetNextSymbol(mReelIndex);
		}
		return LocalServer.GetRandomSymbol(aTileNdx, mReelIndex);
	}

	// aMtx: row-major, aReelCount columns; aInit: the start screen, shown at once
	public void SetResults(int[] aMtx, int aReelCount, bool aInit)
	{
		int rows = aMtx.Length / aReelCount;
		if (mTiles.Count == 0)
		{
			// CreateTiles also sets mReelIndex, so it must run before the column is read. The reel
			// must already be in DGame.mInstance.mReels.
			CreateTiles(rows);
		}
		mResults.Clear();
		for (int row = 0; row < rows; row++)
		{
			// The matrix is row-major, so this reel's column is every aReelCount-th value,
			// starting at mReelIndex.
			mResults.Add(aMtx[row * aReelCount + mReelIndex]);
		}
		if (aInit)
		{
			for (int i = 0; i < mTiles.Count; i++)
			{
				if (i == 0 || i == mTiles.Count - 1)
					GetTile(i).SetMaterialIndex(GetFillerSymbol(i, false));
				else
					GetTile(i).SetMaterialIndex(mResults[i - 1]);
			}
			mOffset = 0f;
			PlaceTiles();
		}
	}

	public IEnumerator Roll(float aDelay)
	{
		// The state changes at once, so DGame sees the reel as busy during the start delay. Motion
		// waits for aDelay.
		mState = State.Rolling;
		mPre_Wait_Stop_Mul = 1f;
		mPre_Wait_Stop_Time = 0f;
		yield return new WaitForSeconds(aDelay);
		mMoving = true;
		mEnableBlur = true;
		UpdateBlur();
		if (mReelIndex == 0)
		{
			DGame.mInstance.ReelStartSound();
		}
	}

	// keeps rolling for aWait seconds (stretched by mPre_Wait_Stop_Mul), then lands on mResults
	public void DoStop(float aWait)
	{
		mPre_Wait_Stop_Time = aWait;
		mState = State.WaitToStop;
	}

	private void Update()
	{
		if (!mMoving)
		{
			return;
		}
		if (mState == State.WaitToStop)
		{
			mPre_Wait_Stop_Time -= Time.deltaTime / mPre_Wait_Stop_Mul;
			if (mPre_Wait_Stop_Time <= 0.001f)
			{
				mPre_Wait_Stop_Time = 0f;
				mStopCount = 0;
				mState = State.Stopping;
			}
		}
		mOffset += mMaxSpeed * Time.deltaTime;
		// Loops because a long frame can scroll more than one pitch. Once Land has run inside
		// Warp, mMoving is false and the loop stops.
		while (mMoving && mOffset >= mDY)
		{
			mOffset -= mDY;
			Warp();
		}
		PlaceTiles();
	}

	/// <summary>
	/// Moves the bottom tile to the top, one pitch per call. While Stopping, the first rows calls
	/// bring mResults from the bottom row upward, because every later tile pushes the earlier ones
	/// down. The next call brings the hidden top filler and lands. With 3 rows that is results[2],
	/// [1], [0], a filler, then Land, leaving results[0..2] on tiles 1..3.
	/// </summary>
	private void Warp()
	{
		GameObject tile = mTiles[mTiles.Count - 1];
		mTiles.RemoveAt(mTiles.Count - 1);
		mTiles.Insert(0, tile);

		int rows = mTiles.Count - 2;
		int warp = 0;
		if (mState == State.Stopping && mStopCount < rows)
		{
			GetTile(0).SetMaterialIndex(mResults[rows - 1 - mStopCount]);
			// The index of the tile this one will rest on, plus 100. With 3 rows the first result
			// sends 103 (the bottom visible row) and the last sends 101.
			warp = 100 + rows - mStopCount;
		}
		else
		{
			GetTile(0).SetMaterialIndex(GetFillerSymbol(0, mState == State.Stopping));
		}
		if (mWarpReceiver != null)
		{
			mWarpReceiver.SendMessage("ReelWarp", warp, SendMessageOptions.DontRequireReceiver);
		}
		// Counted after the symbol and the message, so the filler call after the last result still
		// reports 0 before Land runs.
		if (mState == State.Stopping && ++mStopCount > rows)
		{
			Land();
		}
	}

	private void Land()
	{
		mMoving = false;
		mOffset = 0f;
		mState = State.Idle;
		PlaceTiles();
		UpdateBlur();
		for (int i = 0; i < mTiles.Count; i++)
		{
			GetTile(i).ReelStop();
		}
		DGame.mInstance.ReelStopped(mReelIndex);
	}

	public void UpdateBlur()
	{
		if (ReelCanvas.The != null)
		{
			ReelCanvas.The.SetBlur(mReelIndex, (mEnableBlur && mMoving) ? 1f : 0f);
		}
	}

	// stands the tiles upright against the reel's own tilt
	public void RotateTiles()
	{
		for (int i = 0; i < mTiles.Count; i++)
		{
			GetTile(i).Rotate(-transform.eulerAngles.z);
		}
	}

	public void TileWin(int aTileNdx, float aDelay, bool aReset)
	{
		GetTile(aTileNdx).Win(aDelay, aReset);
	}

	public void TileFadeIn(int aTileNdx)
	{
		GetTile(aTileNdx).FadeIn();
	}

	public void TileFadeOut(int aTileNdx)
	{
		GetTile(aTileNdx).FadeOut();
	}

	public bool IsPlayingTileAnim(int aTileNdx)
	{
		Tile tile = GetTile(aTileNdx) as Tile;
		return tile != null && tile.IsPlayingAnim();
	}

	public void CompoundIt(int aTileNdx, string aNewAnimTop, string aNewAnimBottom, string aMaskAnim)
	{
		GetTile(aTileNdx).CompoundIt(aNewAnimTop, aNewAnimBottom, aMaskAnim);
	}

	public void SwapIt(int aTileNdx, string aNewAnimBottom)
	{
		GetTile(aTileNdx).SwapIt(aNewAnimBottom);
	}

	public void RemoveAllCompound()
	{
		for (int i = 0; i < mTiles.Count; i++)
		{
			GetTile(i).RemoveCompound();
		}
	}

	public void RemoveTileFrames()
	{
		for (int i = 0; i < mTiles.Count; i++)
		{
			GetTile(i).RemoveFrame();
		}
	}

	public void AddTileFrame(int aTileNdx)
	{
		GetTile(aTileNdx).AddFrame();
	}

	public void RotEffect(int aTileNdx, REType aType, int aCount, bool aScale)
	{
		GetTile(aTileNdx).RotEffect(aType, aCount, aScale);
	}

	public bool IsRotEffect(int aTileNdx)
	{
		return GetTile(aTileNdx).IsRotEffect();
	}

	// Cascade, first half: the exploding rows (aExplode) puff away
	public IEnumerator Hide(float aDelay, List<int> aExplode, string aPrefab, string aSfx)
	{
		yield return new WaitForSeconds(aDelay);
		for (int i = 0; i < aExplode.Count; i++)
		{
			GameObject effect = MyTools.AddChildPrefab(null, aPrefab, -1, true);
			// aExplode holds rows counted from 0. The tile index is one higher because tile 0 is
			// hidden.
			effect.transform.position = mTiles[aExplode[i] + 1].transform.position;
			Destroy(effect, 2.5f);
			// Stays dark until Collapse gives this tile a new symbol and sets intensity back to 1.
			GetTile(aExplode[i] + 1).RefreshIntensity(0f);
		}
		Sfx.PlaySfx(aSfx);
	}

	// Cascade, second half: the rest of the column falls, the new symbols (aNewSymbols[0] lowest) fall in
	// from above; the receiver gets "CollapseNearToStop" and "CollapseDone" with the reel index
	public IEnumerator Collapse(float aDelay, List<int> aExplode, List<int> aNewSymbols, GameObject aReceiver)
	{
		yield return new WaitForSeconds(aDelay);
		int rows = mTiles.Count - 2;
		List<GameObject> column = new List<GameObject>();
		List<GameObject> gone = new List<GameObject>();
		List<int> results = new List<int>();
		for (int row = 0; row < rows; row++)
		{
			if (aExplode.Contains(row))
			{
				gone.Add(mTiles[row + 1]);
			}
			else
			{
				column.Add(mTiles[row + 1]);
				results.Add(mResults[row]);
			}
		}
		for (int i = 0; i < gone.Count; i++)
		{
			TileBase tb = gone[i].GetComponent<TileBase>();
			tb.SetMaterialIndex(aNewSymbols[i]);
			tb.RefreshIntensity(1f);
			// Replacement tiles stack one pitch apart from the hidden top slot upward, gone[0]
			// lowest. Inserting each at the front keeps aNewSymbols[0] lowest. aNewSymbols needs
			// one entry per exploded row.
			gone[i].transform.localPosition = new Vector3(0f, GetTileY(-i), 0f);
			column.Insert(0, gone[i]);
			results.Insert(0, aNewSymbols[i]);
		}
		for (int row = 0; row < rows; row++)
		{
			mTiles[row + 1] = column[row];
			TileBase tb = GetTile(row + 1);
			tb.mCollapsToY = GetTileY(row + 1);
			// Only tiles above their new slot fall. The hidden first and last tiles keep their
			// places.
			tb.mIsCollapsing = mTiles[row + 1].transform.localPosition.y > tb.mCollapsToY;
		}
		mResults = results;

		bool falling = true;
		bool nearToStop = false;
		while (falling)
		{
			yield return new WaitForEndOfFrame();
			falling = false;
			float left = 0f;
			for (int i = 1; i <= rows; i++)
			{
				TileBase tb = GetTile(i);
				if (tb.mIsCollapsing)
				{
					Vector3 pos = mTiles[i].transform.localPosition;
					pos.y = Mathf.Max(tb.mCollapsToY, pos.y - mMaxSpeed * Time.deltaTime);
					mTiles[i].transform.localPosition = pos;
					tb.mIsCollapsing = pos.y > tb.mCollapsToY;
					if (tb.mIsCollapsing)
					{
						falling = true;
						left = Mathf.Max(left, pos.y - tb.mCollapsToY);
					}
					else
					{
						tb.ReelStop();
					}
				}
			}
			// Sent once, when the tile with furthest to go is under half a pitch from its slot. If
			// nothing falls, it fires on the first frame, just before CollapseDone. aReceiver must
			// not be null.
			if (!nearToStop && left < mDY / 2f)
			{
				nearToStop = true;
				aReceiver.SendMessage("CollapseNearToStop", mReelIndex, SendMessageOptions.DontRequireReceiver);
			}
		}
		aReceiver.SendMessage("CollapseDone", mReelIndex, SendMessageOptions.DontRequireReceiver);
	}
}
