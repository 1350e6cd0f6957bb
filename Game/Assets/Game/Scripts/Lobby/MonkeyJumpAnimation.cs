/*
 * Spawns a monkey that plays a chain of jump clips and then removes itself. monkeyJumpCreate loads
 * three shared materials once, creates the monkey with a random material, places it according to
 * its type and plays the first clip. Update then moves through the clip list whenever a clip's
 * length has passed, and the type decides which steps are skipped.
 */
using UnityEngine;

public class MonkeyJumpAnimation : MonoBehaviour
{
    /// <summary>
    /// Indexed by mNext; reaching index 5 ends the sequence.
    /// </summary>
    private static string[] mMonkeyAnimationName = { "jumpFromUp",
                                                     "jumpInPlace",
                                                     "slapGround",
                                                     "jumpInPlace",
                                                     "jumpOutOfPicture" 
												   };

    private static Texture[]    mMonkeyMat       = new Texture[3];
    private static Material[]   mMonkeyMaterials = new Material[3];

    private int mNext;
    private float mTime;
    private float mTimeEnd;
    private int mMonkeyType;

    public static void monkeyJumpCreate(GameObject   aRoot,
                                        int          aMonkeyType)
    {
        // The materials are loaded once and shared by all monkeys; each monkey picks one of the
        // three with Random.Range(0, 3), which returns 0, 1 or 2.
        if (mMonkeyMaterials[0] == null)
        {
            mMonkeyMaterials[0] = MyTools.GetResource("Materials/Monkey_diffuse", typeof(Material)) as Material;
            mMonkeyMaterials[1] = MyTools.GetResource("Materials/Monkey_diffuse_v3", typeof(Material)) as Material;
            mMonkeyMaterials[2] = MyTools.GetResource("Materials/Monkey_diffuse_v2", typeof(Material)) as Material;
        }

        
        GameObject mon_orig = MyTools.GetResource("monkey", typeof(GameObject)) as GameObject;
        var mon           = Instantiate(mon_orig) as GameObject;

        GameObject m = MyTools.FindObjectReq(mon, "objobjobjmonkey_low");
        m.GetComponent<Renderer>().material = mMonkeyMaterials[Random.Range(0, 3)];
        // Deactivates the child objects named with suffixes 01 to 03, if any are found.
        for (int u = 0; u < 3; u++)
        {
            GameObject o = MyTools.FindObjectReq(mon, "csont0" + (u + 1));
            if (o != null)
                o.SetActive(false);
        }

        // Type 1 starts high with a random x offset of up to 2.5 either way, while types 2 and 3
        // start at fixed ground positions; any other type keeps the position of the instance.
        if (aMonkeyType == 1)
        {
            mon.transform.localPosition = new Vector3(0.6f + Random.Range(-2.5f, 2.5f),9.141768f,-8.5f );
            mon.transform.localRotation = Quaternion.Euler(0.0f, -169.7393f, 0.0f);
        }
        else
        if (aMonkeyType == 2)
        {
            mon.transform.localPosition = new Vector3(2.1f,-0.85823154f, -8.5f );
            mon.transform.localRotation = Quaternion.Euler(0.0f, -169.7393f, 0.0f);
        }
        else
        if (aMonkeyType == 3)
        {
            mon.transform.localPosition = new Vector3(-0.9f,-0.85823154f, -8.5f );
            mon.transform.localRotation = Quaternion.Euler(0.0f, -169.7393f, 0.0f);
        }
        mon.transform.localScale = new Vector3(0.7173793f, 0.7173793f, 0.7173793f);

        mon.name = "myMonkey";
        MonkeyJumpAnimation ms = mon.AddComponent<MonkeyJumpAnimation>();
        ms.mMonkeyType         = aMonkeyType;
        ms.mNext               = 0;
        ms.mTime               = 0.0f;
        // The first clip's length becomes the timer target, which Update checks against elapsed
        // time.
        ms.mTimeEnd            = mon.GetComponent<Animation>()[mMonkeyAnimationName[ms.mNext]].length;
        // Keeps the animation playing when the monkey is off screen, so the timer and the clip
        // stay in step.
        mon.GetComponent<Animation>().cullingType = AnimationCullingType.AlwaysAnimate;
        mon.GetComponent<Animation>().Play(mMonkeyAnimationName[ms.mNext]);
    }

    

    void Update()
    {
        mTime += Time.deltaTime;
        if (mTime > mTimeEnd)
        {
            // Type 1 skips clip 1 with a 1 in 5 chance and clip 3 with a 1 in 3 chance; type 2
            // goes from clip 0 straight to 4; type 3 plays clips 0, 1 and then 4. Other types play
            // all five clips.
            mNext = mNext + 1;
            if (mMonkeyType == 1)
            {
                if (mNext == 1 && Random.Range(0, 5) == 0)
                    mNext = mNext + 1;
                if (mNext == 3 && Random.Range(0, 3) == 0)
                    mNext = mNext + 1;
            }
            else
            if (mMonkeyType == 2)
            {
                if (mNext == 1)
                    mNext = 4;
            }
            else
            if (mMonkeyType == 3)
            {
                if (mNext == 2)
                    mNext = 4;
            }

            // After the last clip the object is destroyed, so the index never reaches past the
            // name array.
            if (mNext == 5)
                Destroy(gameObject);
            else
            {
                mTime = 0.0f;
                mTimeEnd = GetComponent<Animation>()[mMonkeyAnimationName[mNext]].length;
                GetComponent<Animation>().Play(mMonkeyAnimationName[mNext]);
            }
        }
    }
}
