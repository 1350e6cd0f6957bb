/*
 * Holds links to neighbouring control points; Measure logs the straight-line distance to each
 * linked neighbour, skipping any link left unset.
 */
using UnityEngine;

public class SplineCtrlPoint : MonoBehaviour
{
    public GameObject mBeforePoint;
    public GameObject mAfterPoint;


    public Vector3 mBefreDistance;
    public Vector3 mAfterDistance;

    // Use this for initialization
    void Start()
    {

    }

    public void Measure()
    {
        if (mBeforePoint)
        {
            Vector3 vDist = transform.position - mBeforePoint.transform.position;
            Debug.Log(gameObject.name + " - " + vDist.magnitude);
        }


        if (mAfterPoint)
        {
            Vector3 vDist = mAfterPoint.transform.position - transform.position;
            Debug.Log(gameObject.name + " - " + vDist.magnitude);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
