/*
 * Pairs a scene object with a flag for whether it is active.
 */
using UnityEngine;

public class StarInfo
{
    public GameObject mGameObject;
    public bool mIsActive;
}
