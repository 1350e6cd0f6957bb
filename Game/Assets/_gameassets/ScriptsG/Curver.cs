using UnityEngine;
using System.Collections.Generic;

// Smooth curve through the given points (Catmull-Rom, ends clamped): each segment is cut into aSmoothness parts.
public static class Curver
{
	public static Vector3[] MakeSmoothCurve(Vector3[] aPoints, float aSmoothness)
	{
		// Rounds to nearest, with a floor of 1. A value of 2.0 gives 2 parts per segment and 0.3
		// gives 1.
		int lSteps = (int)(aSmoothness + 0.5f);
		if (lSteps < 1)
			lSteps = 1;
		// aPoints needs at least one point. A single point comes back unchanged.
		int lLast = aPoints.Length - 1;
		List<Vector3> lCurve = new List<Vector3>();
		for (int i = 0; i < lLast; i++)
		{
			// The ends are clamped by repeating the first and last point as the outer control
			// points.
			Vector3 p0 = aPoints[(i > 0) ? i - 1 : 0];
			Vector3 p1 = aPoints[i];
			Vector3 p2 = aPoints[i + 1];
			Vector3 p3 = aPoints[(i + 2 <= lLast) ? i + 2 : lLast];
			for (int s = 0; s < lSteps; s++)
			{
				// t stops short of 1, because the next segment's t = 0 yields p2. The last point
				// is added after the loop, so n points and k parts give (n-1)*k + 1 points.
				float t = (float)s / lSteps;
				float t2 = t * t;
				float t3 = t2 * t;
				lCurve.Add((p1 * 2f + (p2 - p0) * t + (p0 * 2f - p1 * 5f + p2 * 4f - p3) * t2 + (p1 * 3f - p0 - p2 * 3f + p3) * t3) * 0.5f);
			}
		}
		lCurve.Add(aPoints[lLast]);
		return lCurve.ToArray();
	}
}
