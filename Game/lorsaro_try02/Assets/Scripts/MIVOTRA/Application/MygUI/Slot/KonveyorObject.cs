/*
 * Holds one conveyor group of one to three prefab instances under the Konveyor's mRoot. It has its
 * own spline parameter mTime, which Step advances and then places the instances. The middle
 * instance faces along the spline, and the side instances copy its rotation and sit one unit along
 * its right axis.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class KonveyorRenderedObject
{
    public GameObject mRenderedObject;
    public KOPos mKOPos;
}

public class KonveyorObject
{
    /// <summary>
    /// Add indexes this array by (int)KOType, so the order must match that enum.
    /// </summary>
    static readonly string[] mPrefabNames =
    {
        "ChocoBunnyPrefab",
        "Real_bunny",
        "Marschmallow_peeps",
        "Jelly",
        "Egg_yellow",
        "Egg_purple",
        "Egg_green",
        "Egg_blue",
        "Basket_Chiken",
        "Creeam_choclet_egg",
        "ChocoBunny2",
    };

    Konveyor mKonveyor;
    KOType mKOType;
    List<KonveyorRenderedObject> mKonveyorRenderedObject;
    Vector3 mPosition;
    Vector3 mTarget;
    public float mTime;


    public KonveyorObject(Konveyor aKonveyor, KOType aKOType, int aCount, float aTime)
    {
        mKonveyor = aKonveyor;
        mKonveyorRenderedObject = new List<KonveyorRenderedObject>();
        // The middle instance is always at index 0, which Set uses as the reference for rotation
        // and offsets.
        Add(aKOType, KOPos.Middle);
        // A count of 2 adds one side at random, 3 or more adds both sides, and anything else
        // leaves only the middle.
        if (aCount == 2)
        {
            if (UnityEngine.Random.value < 0.5f)
            {
                Add(aKOType, KOPos.Left);
            }
            else
            {
                Add(aKOType, KOPos.Right);
            }
        }
        else if (aCount >= 3)
        {
            Add(aKOType, KOPos.Left);
            Add(aKOType, KOPos.Right);
        }

        mTime = aTime;
        mPosition = Vector3.zero;
        // Step(0) positions the new instances at once instead of waiting for the next Konveyor
        // Update.
        Step(0);
    }

    void Add(KOType aKOType, KOPos aKOPos)
    {
        // ChocoBunnyDefault is drawn with the ChocolateBunny prefab.
        if (aKOType == KOType.ChocoBunnyDefault)
        {
            aKOType = KOType.ChocolateBunny;
        }
        KonveyorRenderedObject kro = new KonveyorRenderedObject();
        kro.mRenderedObject = MyTools.AddChildPrefab(mKonveyor.mRoot, "Prefabs/" + mPrefabNames[(int)aKOType]);
        kro.mKOPos = aKOPos;
        mKonveyorRenderedObject.Add(kro);
    }

    public void Step(float aDt)
    {
        mTime += aDt;
        int ndx;
        // The spline returns the point at mTime and, through mTarget, the point the middle
        // instance looks at.
        mPosition = mKonveyor.mSpline.GetPosition(mTime, out mTarget, out ndx);
        Set();
    }

    void Set()
    {
        for (int i = 0; i < mKonveyorRenderedObject.Count; i++)
        {
            if (i == 0)
            {
                mKonveyorRenderedObject[i].mRenderedObject.transform.LookAt(mTarget);
            }
            else
            {
                mKonveyorRenderedObject[i].mRenderedObject.transform.rotation = mKonveyorRenderedObject[0].mRenderedObject.transform.rotation;
            }
            Vector3 pos = mPosition;
            if (mKonveyorRenderedObject[i].mKOPos == KOPos.Left)
            {
                // Side offsets use the middle instance's right vector, so both sides straddle it
                // at one unit whatever the curve's direction.
                pos -= mKonveyorRenderedObject[0].mRenderedObject.transform.right;
            }
            else if (mKonveyorRenderedObject[i].mKOPos == KOPos.Right)
            {
                pos += mKonveyorRenderedObject[0].mRenderedObject.transform.right;
            }
            mKonveyorRenderedObject[i].mRenderedObject.transform.position = pos;
        }
    }

    /// <summary>
    /// Destroys only the instances; Konveyor removes this group from its own list.
    /// </summary>
    public void Remove()
    {
        for (int i = 0; i < mKonveyorRenderedObject.Count; i++)
        {
            UnityEngine.Object.Destroy(mKonveyorRenderedObject[i].mRenderedObject);
        }
    }

}
