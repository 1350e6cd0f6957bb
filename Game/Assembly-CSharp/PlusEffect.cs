/*
 * Spawns short-lived sparkle sprites and animates them. AddStarEffect adds a prefab child under a
 * cached root, found by the btnSpin name if none was given, and makes sure the child carries this
 * component. Start offsets the sprite in a random direction. Update then grows, fades and drifts
 * it for one second before destroying it.
 */
using UnityEngine;

public class PlusEffect : MonoBehaviour 
{
  private static UnityEngine.GameObject mRoot;
  private UISprite mSprite;
  private float mTime;
  private float mVX;
  private float mVY;

  /// <summary>
  /// Static, so the radius from the latest AddStarEffect call applies to every star whose Start
  /// runs after it.
  /// </summary>
  private static float mRadius = 23;

  public static void AddStarEffect(UnityEngine.GameObject aRoot = null, float aRadius = 23, string aPrefabName = "Prefabs/PlusEffect")
  {
    if (aRoot != null)
      mRoot = aRoot;

    mRadius = aRadius;
		
		if (mRoot == null)
		{
			mRoot = GameObject.Find ("btnSpin");
		}

      if (mRoot != null)
      {
        UnityEngine.GameObject star = MyTools.AddChildPrefab(mRoot, aPrefabName);
        if (star.GetComponent<PlusEffect>() == null)
          star.AddComponent<PlusEffect>();
      }
  }

  void Start () 
  {
    mSprite = gameObject.GetComponent<UISprite>();
    if (mSprite != null)
    {
      mTime = 0;
      Vector3 v = gameObject.transform.localPosition;
      float angle = Random.value * 2*Mathf.PI;
      mVX = mRadius * Mathf.Cos(angle);
      mVY = mRadius * Mathf.Sin(angle);
      v.x += mVX;
      v.y += mVY;

      // Keeps 1% of the offset as a fixed step per frame. Radius 23 starts at 0.23 units per
      // frame, and Update shrinks the step over time.
      mVX *= 0.01f;
      mVY *= 0.01f;

      gameObject.transform.localPosition = v;
      gameObject.transform.localScale = new Vector3(0, 0, 0);
    }
  }

  void Update() 
  {
    mTime += Time.deltaTime;
    if (mTime >= 1)
    {
      Destroy(gameObject);
    }
    else
    {
      // sin² of time times π is 0 at start, 1 at half a second and 0 again at one second. It
      // drives both scale and alpha.
      float d = Mathf.Sin(mTime * Mathf.PI);
      d = d * d;
      gameObject.transform.localScale = new Vector3(d, d, d);

      Vector3 v = gameObject.transform.localPosition;
      v.x += mVX;
      v.y += mVY;
      gameObject.transform.localPosition = v;

      mVX = mVX - mVX*Time.deltaTime*0.1f;
      mVY = mVY - mVY*Time.deltaTime*0.1f;

      Color c = mSprite.color;
      c.a = d;
      mSprite.color = c;

    }
  }
}
