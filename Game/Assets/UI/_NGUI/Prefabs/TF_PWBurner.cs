using UnityEngine;

// The fire on a boost panel while its boost runs: stars burst round the panel until BottomGui ends the boost;
// a boost just activated first flares the panel up.
public class TF_PWBurner : MonoBehaviour
{
    private BoostInfo.Type mType;
    private Vector3 mBaseScale;
    private float mFlare;
    private float mPECnt;

    public static void Create(GameObject aPanel, string aPowerupId, bool aJustActivated)
    {
        // An existing burner is reused, so calling Create again on the same panel does not stack
        // components.
        TF_PWBurner burner = aPanel.GetComponent<TF_PWBurner>();
        if (burner == null)
        {
            burner = aPanel.AddComponent<TF_PWBurner>();
        }
        burner.mType = DGame.GetBoost(aPowerupId).mType;
        burner.mFlare = aJustActivated ? 1f : 0f;
    }

    void Awake()
    {
        mBaseScale = transform.localScale;
    }

    void Update()
    {
        if (!BottomGui.IsPowerupInProgress(mType))
        {
            transform.localScale = mBaseScale;
            Destroy(this);
            return;
        }
        if (mFlare > 0f)
        {
            // The flare runs from 1 to 0 in 0.5 s. The sine makes the scale peak at 1.2 times the
            // base when the flare is at 0.5.
            mFlare -= Time.deltaTime * 2f;
            if (mFlare < 0f)
            {
                mFlare = 0f;
            }
            transform.localScale = mBaseScale * (1f + 0.2f * Mathf.Sin(mFlare * Mathf.PI));
        }
        mPECnt += Time.deltaTime;
        if (mPECnt >= 0.15f)
        {
            // Subtracting rather than zeroing keeps one star per 0.15 s even when frame times
            // vary.
            mPECnt -= 0.15f;
            PlusEffect.AddStarEffect(gameObject, 60f, "Prefabs/PlusEffect");
        }
    }
}
