// Stand-in for the NGUI plug-in: TweenScale, which scales an object's localScale.
using UnityEngine;

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float factor)
	{
		transform.localScale = Vector3.Lerp(from, to, factor);
	}

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale[] found = go.GetComponents<TweenScale>();
		TweenScale comp = found.Length > 0 ? found[0] : go.AddComponent<TweenScale>();
		comp.from = go.transform.localScale;
		comp.to = scale;
		comp.Restart(duration);
		return comp;
	}
}
