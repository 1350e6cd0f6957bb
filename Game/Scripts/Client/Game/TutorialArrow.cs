/*
 * Bobs the object 20 units up and down around its starting local position, with a period of about
 * 2.5 seconds (2π ÷ 2.5).
 */
using UnityEngine;

public class TutorialArrow : MonoBehaviour 
{
    float mTime;
    Vector3 mBasePosition;

    void Start()
    {
        mTime = 0f;
        mBasePosition = gameObject.transform.localPosition;
    }

    void Update()
    {
        mTime += Time.deltaTime * 2.5f;
        float ypos = 20f * Mathf.Sin(mTime);
        Vector3 pos = mBasePosition;
        pos.y += ypos;
        gameObject.transform.localPosition = pos;
    }
}
