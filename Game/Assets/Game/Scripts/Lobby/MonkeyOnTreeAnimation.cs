/*
 * Keeps a tree monkey cycling through idle clips and plays a hit clip with a sound when a click or
 * tap ray hits its collider. Each clip's length sets the timer, after which the next idle clip is
 * chosen.
 */
using UnityEngine;

public class MonkeyOnTreeAnimation : MonoBehaviour
{

    private float mTime;
    private float mTimeEnd;

    private int   mPrevAnim;
    private int   mActAnim;
    private bool  mIsHitAnim;
    private int   mMonkIdle;

    private string[] mIdleAnimationsName = { "idle_1","idle_2_blink","idle_3_scratch" };

    void Start()
    {
        mActAnim = 0;
        mTime = 0.0f;
        mTimeEnd = GetComponent<Animation>()[mIdleAnimationsName[mActAnim]].length;
        GetComponent<Animation>().Play(mIdleAnimationsName[mActAnim]);
        mMonkIdle = 0;
    }

    void Update()
    {
        // On release, a ray of up to 100 units from the game camera is tested against this
        // monkey's own collider.
        if (Input.GetButtonUp("Fire1"))
        {
            Ray terrainTouchRay = DGame.GetMyMainCamera().ScreenPointToRay(Input.mousePosition);
            RaycastHit terrainTouchRayHit;
            terrainTouchRayHit = new RaycastHit();
            if (Physics.Raycast(terrainTouchRay, out terrainTouchRayHit, 100.0f))
            {
                if (terrainTouchRayHit.collider == GetComponent<Collider>())
                {
                    // Resetting the timer to the hit clip's length makes the idle choice wait
                    // until the hit clip has finished.
                    mTime    = 0.0f;
                    mTimeEnd = GetComponent<Animation>()["onHit"].length;
                    GetComponent<Animation>().CrossFade("onHit",0.1f);
                    Sfx.PlaySfx("MonkeyHappy1");
                }
            }

        }
        mTime += Time.deltaTime;
        if (mTime > mTimeEnd)
        {
            mPrevAnim = mActAnim;
            // Alternates between idle_1 and idle_2_blink, and picks idle_3_scratch instead with a
            // 1 in 5 chance.
            mMonkIdle = (mMonkIdle + 1) % 2;
            mActAnim = mMonkIdle;
            if (Random.Range(0, 5) < 1)
                mActAnim = 2;

            mTime    = 0.0f;
            mTimeEnd = GetComponent<Animation>()[mIdleAnimationsName[mActAnim]].length;
            GetComponent<Animation>().CrossFade(mIdleAnimationsName[mActAnim],0.1f);
        }
    }
}
