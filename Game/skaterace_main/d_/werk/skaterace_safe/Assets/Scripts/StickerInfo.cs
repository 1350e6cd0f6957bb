/*
 * Pairs a sticker id string with its scene object, starting empty and null.
 */
using UnityEngine;

public class StickerInfo
{
    public string mId;
    public GameObject mGameObject;

    public StickerInfo() 
    {
        mId = string.Empty;
        mGameObject = null;
    }
}
