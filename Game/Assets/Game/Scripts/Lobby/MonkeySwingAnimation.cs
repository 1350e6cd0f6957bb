/*
 * Spawns a monkey swinging on a vine that removes itself once the swing clip has played.
 * monkeySwingCreate finds the two anchor points and loads the vine prefab and the three materials,
 * creates the vine with a monkey attached, places it near one anchor with random jitter and
 * mirroring, and plays both clips. The anchors, prefab and materials are static and shared by
 * every call.
 */
using UnityEngine;

public class MonkeySwingAnimation : MonoBehaviour
{
    private static GameObject mMonkeyLianPoint;
    private static GameObject mMonkeyLianPoint2;
    private static GameObject mMonkeyLianPrefab;

    private float mTime;
    private float mTimeEnd;

    private static Texture[] mMonkeyMat = new Texture[3];
    private static Material[] mMonkeyMaterials = new Material[3];

    /// <summary>
    /// Clears the shared anchor and prefab references; AddComponent runs this Awake on the new
    /// component when its object is active, so they are then looked up again on the next create
    /// call.
    /// </summary>
    void Awake()
    {
        mMonkeyLianPoint = null;
        mMonkeyLianPoint2 = null;
        mMonkeyLianPrefab = null;
        mMonkeyMat[0] = null;
        mMonkeyMat[1] = null;
        mMonkeyMat[2] = null;
    }

    void OnDestroy()
    {
        mMonkeyLianPoint = null;
        mMonkeyLianPoint2 = null;
        mMonkeyLianPrefab = null;
        mMonkeyMat[0] = null;
        mMonkeyMat[1] = null;
        mMonkeyMat[2] = null;
    }

    public static void monkeySwingCreate(GameObject aRoot)
    {
        // The prefab reference guards the lookup, so the anchor points are found again whenever
        // the prefab has been cleared.
        if (mMonkeyLianPrefab == null)
        {
            mMonkeyLianPoint  = GameObject.Find("monkeyLianPoint");
            mMonkeyLianPoint2 = GameObject.Find("monkeyLianPoint2");
            mMonkeyLianPrefab = MyTools.GetResource("Monkey_Lian", typeof(GameObject)) as GameObject;
        }

        // The material array is not cleared in Awake or OnDestroy, so the materials are loaded
        // only once.
        if (mMonkeyMaterials[0] == null)
        {
            mMonkeyMaterials[0] = MyTools.GetResource("Materials/Monkey_diffuse", typeof(Material)) as Material;
            mMonkeyMaterials[1] = MyTools.GetResource("Materials/Monkey_diffuse_v3", typeof(Material)) as Material;
            mMonkeyMaterials[2] = MyTools.GetResource("Materials/Monkey_diffuse_v2", typeof(Material)) as Material;
        }


        
        var mon = Instantiate(mMonkeyLianPrefab) as GameObject;

        GameObject root   = MyTools.FindObjectReq(mon, "majompont");
        GameObject monkey = MyTools.AddChildPrefab(root, "monkey");

        GameObject m = MyTools.FindObjectReq(monkey, "objobjobjmonkey_low");
        m.GetComponent<Renderer>().material = mMonkeyMaterials[Random.Range(0, 3)];
        // Searches the vine instance, not the attached monkey, for the child objects to
        // deactivate.
        for (int u = 0; u < 3; u++)
        {
            GameObject o = MyTools.FindObjectReq(mon, "csont0" + (u + 1));
            if (o != null)
                o.SetActive(false);
        }

        // One time in five the vine goes to the second anchor, with jitter of up to 0.5 and a
        // different sound; otherwise it goes to the first anchor, with jitter of up to 1.
        if (Random.Range(0,5) == 0)
        {
            mon.transform.localPosition = new Vector3(mMonkeyLianPoint2.transform.localPosition.x - Random.Range(-0.5f,0.5f),
                                                      mMonkeyLianPoint2.transform.localPosition.y - Random.Range(-0.5f,0.5f),
                                                      mMonkeyLianPoint2.transform.localPosition.z);
            Sfx.PlaySfx("MonkeySound");
        }
        else
        {
            mon.transform.localPosition = new Vector3(mMonkeyLianPoint.transform.localPosition.x - Random.Range(-1.0f,1.0f),
                                                      mMonkeyLianPoint.transform.localPosition.y - Random.Range(-1.0f,1.0f),
                                                      mMonkeyLianPoint.transform.localPosition.z);
            Sfx.PlaySfx("MonkeyHappy2");
        }

        // A negative x scale mirrors the whole vine, so it swings the other way half the time.
        if (Random.Range(0, 2) == 0)
            mon.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        else
            mon.transform.localScale = new Vector3(-1.0f, 1.0f, 1.0f);

        mon.transform.localRotation = Quaternion.Euler(0.0f, -163.9695f, 0.0f);
        mon.name                    = "myMonkeyLian";

        MonkeySwingAnimation ms = mon.AddComponent<MonkeySwingAnimation>();
        ms.mTime = 0.0f;
        // The vine's swing clip length sets how long the object lives; the monkey's own clip does
        // not affect it.
        ms.mTimeEnd = mon.GetComponent<Animation>()["swing"].length;

        mon.GetComponent<Animation>().cullingType = AnimationCullingType.AlwaysAnimate;
        mon.GetComponent<Animation>().Play("swing");
        monkey.GetComponent<Animation>().Play("lianSwing");

    }
    
        // Update is called once per frame
    void Update () 
	{
        // The object is destroyed once the swing clip's length has passed; the clip is not looped
        // again.
        mTime += Time.deltaTime;
        if (mTime > mTimeEnd)
            Destroy(gameObject);
	}
}
