/*
 * Shows part of a textured quad as a left-anchored bar. SetProgress clamps the value to 0..1 and
 * maps only the left part of the texture. It then sets the x scale to match and moves the object
 * so its left edge stays in place. Start applies the inspector value.
 */
using UnityEngine;

public class QuadProgressBar : MonoBehaviour
{
    public float Progress;

    void Start()
    {
        SetProgress(Progress);
    }

    public void SetProgress(float aProgress)
    {
        if (aProgress < 0)
            aProgress = 0;
        else if (aProgress > 1)
            aProgress = 1;

        var mf = gameObject.GetComponent<MeshFilter>();
        if (mf != null)
        {
            var mesh = mf.mesh;
            var uv = mesh.uv;

            uv[0].x = 0;
            uv[0].y = 0;

            uv[1].x = aProgress;
            uv[1].y = 1;

            uv[2].x = aProgress;
            uv[2].y = 0;

            uv[3].x = 0;
            uv[3].y = 1;

            mesh.uv = uv;

            var v = transform.localScale;
            v.x = aProgress;
            transform.localScale = v;

            var p = transform.localPosition;
            // For a quad one unit wide, this keeps the left edge at -0.5: a progress of 0.4 gives
            // scale 0.4 and centre -0.3.
            p.x = aProgress/2.0f - 0.5f;

            transform.localPosition = p;
        }
        else
        {
            Debug.Log("QuadProgressBar no Mesh!");
        }
    }
}
