/*
 * Controls a timed camera zoom through a single static instance. Every public call does nothing
 * until Create has run, and zoom calls do nothing until Setup has added an Offset component to the
 * main camera. ZoomIn arms a short delay; Tick counts it down, triggers the zoom, then counts the
 * stay time down (paused while spinning) before zooming back out. The bit filter set by
 * NoFreeSpinZoom blocks zoom-outs reported under that promoter.
 */
using UnityEngine;

public class SlotZoom
{
	public enum ZoomPromoter
	{
		/// <summary>
		/// Values are used as bit positions, not masks: promoter p tests bit 1 &lt;&lt; p, so
		/// FreeSpin (1) tests the value 2 and Unknown tests 1.
		/// </summary>
		Unknown 		= 0
	,	FreeSpin 		= 1 << 0
	,	ClickOutside 	= 1 << 1
	}	
	
	private static SlotZoom mInstance;
	
	private Offset mOffset;
	private float mZoomTime;
	private float mDelayTime;
	private	bool mIsSpinning;
	private	bool mIsZoomed;
	private	int  mZoomFilter;
	
	private static readonly float mStayTime = 3.5f;
	private static readonly float mWaitTime = 0.1f;
	
	private SlotZoom()
	{
		mOffset = null;
		mZoomTime = 0;
		mDelayTime = 0;
		mIsSpinning = false;
		mIsZoomed = false;
		mZoomFilter = 0;
	}
	
	public static void Create()
	{
		if (mInstance == null)
			mInstance = new SlotZoom();
	}
	
	public static void Destroy()
	{
		mInstance = null;
	}
	
	public static void Tick()
	{
		if (mInstance != null)
			mInstance.DoTick();
	}
	
	public static void Spin(bool aStarted)
	{
		if (mInstance != null)
			mInstance.mIsSpinning = aStarted;
	}

	public static void Setup(Vector3 aOffset, float aSpeed)
	{
		if (mInstance != null)
			mInstance.DoSetup(aOffset, aSpeed);
	}
	
	public static void ZoomIn()
	{
		if (mInstance != null && mInstance.mOffset != null)
		{
			if (mInstance.mIsZoomed)
			{
				// Zooming in again while zoomed extends the stay by 3.5 s, capped at 5.25 s.
				mInstance.mZoomTime += mStayTime;
				if (mInstance.mZoomTime > 1.5f*mStayTime)
					mInstance.mZoomTime = 1.5f*mStayTime;
			}
			else
				mInstance.mDelayTime = mWaitTime;
		}
	}
	
	public static void ZoomOut(ZoomPromoter aZoomPromoter = ZoomPromoter.Unknown)
	{
		if (mInstance != null && mInstance.mOffset != null)
		{
			// Click-outside zoom-outs are ignored while the free-spin count is zero or more.
			if (aZoomPromoter == ZoomPromoter.ClickOutside && DGame.mInstance.mFreeSpinCount >= 0)
				return;
			
			if ((mInstance.mZoomFilter & (1 << (int)aZoomPromoter)) == 0)
			{
				mInstance.mOffset.GoBase();
				mInstance.mZoomTime = 0;
				mInstance.mDelayTime = 0;
				mInstance.mIsZoomed = false;
				Debug.Log("@@@ ZoomOut");
			}
		}
	}
	
	public static bool IsZoomedOut(ZoomPromoter aZoomPromoter = ZoomPromoter.Unknown)
	{
		// Reports zoomed out unless the promoter's bit is unfiltered and the camera has left its
		// base; without an instance or Offset it always reports true.
		if (mInstance != null && mInstance.mOffset != null && (mInstance.mZoomFilter & (1 << (int)aZoomPromoter)) == 0 && !mInstance.mOffset.IsAtBase())
			return false;
		
		return true;
	}
	
	public static bool IsZoomedIn()
	{
		if (mInstance != null && mInstance.mOffset != null && mInstance.mOffset.IsOut())
			return true;
		
		return false;
	}

	public static void NoFreeSpinZoom()
	{
		// Replaces the whole filter with just the FreeSpin bit.
		if (mInstance != null)
			mInstance.mZoomFilter = 1 << (int)ZoomPromoter.FreeSpin;
	}
	
	private void DoSetup(Vector3 aOffset, float aSpeed)
	{
		Camera cam = DGame.GetMyMainCamera();
		// Each call adds another Offset component to the camera, and the newest one replaces the
		// stored reference.
		mOffset = cam.gameObject.AddComponent<Offset>();
		mOffset.mOffset = aOffset;
		mOffset.mSpeed = aSpeed;	
	}
	
	private void DoTick()
	{
		if (mZoomTime > 0)
		{
			if ((mZoomFilter & (1 << (int)ZoomPromoter.FreeSpin)) != 0 && DGame.mInstance.mFreeSpinCount >= 0)
				return; // no move back after zoom if more freespins are left
			
			if (!mIsSpinning)
			{
				mZoomTime -= Time.deltaTime;
				if (mZoomTime <= 0)
					ZoomOut(ZoomPromoter.Unknown);
			}
		}
		
		if (mDelayTime > 0)
		{
			mDelayTime -= Time.deltaTime;
			if (mDelayTime <= 0)
			{
				// The zoom fires when the free-spin count is negative or the FreeSpin bit is set;
				// otherwise the pending zoom is dropped.
				if (DGame.mInstance.mFreeSpinCount < 0 || (mZoomFilter & (1 << (int)ZoomPromoter.FreeSpin)) != 0)
				{
					mIsZoomed = true;
					mOffset.GoOut();
					mZoomTime = mStayTime;
					Debug.Log("@@@ ZoomIn");
				}
			}
		}
	}
}
