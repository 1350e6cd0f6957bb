using UnityEngine;
using Xunit;

namespace Tests
{
	// The scene animation scripts, run by the engine's frame loop over simulated seconds.
	public class AnimationTests
	{
		[Fact]
		public void CloudDriftsAtItsSpeedAndWrapsToItsStart()
		{
			// The Play sets up the engine; the cloud only needs the frame loop running.
			new Play();
			TF_CloudMove cloud = new GameObject("Cloud").AddComponent<TF_CloudMove>();
			cloud.mSpeed = 2f;
			cloud.mStartX = -5f;
			cloud.mMaxX = 3f;
			// From x 0 at 2 a second: 2 after one second. The next second passes the max of 3, so
			// the cloud restarts near its start of -5.
			Engine.Run(1f);
			Assert.InRange(cloud.transform.localPosition.x, 1.9f, 2.1f);
			Engine.Run(1f);
			Assert.InRange(cloud.transform.localPosition.x, -5f, -3.5f);
		}

		[Fact]
		public void RotatorSpinsUpToItsOmega()
		{
			new Play();
			Rotator r = new GameObject("Wheel").AddComponent<Rotator>();
			r.Omega = 90f;
			// The speed climbs up to Omega rather than starting there, so two seconds turn less
			// than the 180 degrees a full 90 a second would give.
			Engine.Run(2f);
			Assert.InRange(r.mRotV, 89f, 90f);
			Assert.InRange(r.transform.localEulerAngles.z, 120f, 180f);
		}
	}
}
