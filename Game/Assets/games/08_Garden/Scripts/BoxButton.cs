/*
 * Turns a 3D collider into a clickable button. A left press whose raycast hits this collider arms
 * it, and on release it sends BoxButtonPressed with Id to Receiver if the pointer moved less than
 * 10 pixels.
 */
using UnityEngine;

public class BoxButton : MonoBehaviour
{
  public GameObject Receiver;
  public int Id;

  int mPhase;
  Vector3 mPressPos;

  void Start()
  {
    mPhase = 0;
  }

  void Update()
  {
    if( mPhase == 0 )
    {
      if( Input.GetMouseButtonDown( 0 ) )
      {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;

        if( Physics.Raycast(ray, out hit) )
        {
          if( hit.collider != null )
          {
            BoxButton bb = hit.collider.GetComponent<BoxButton>();
            if( bb == this )
            {
              mPressPos = Input.mousePosition;
              mPhase += 1;
            }
          }
        }
      }
    }
    else
    {
      // Releasing anywhere disarms the button. A drag of 6 pixels right and 8 down (length 10)
      // already counts as no press.
      if( !Input.GetMouseButton(0) )
      {
        if( (Input.mousePosition - mPressPos).magnitude < 10.0f && Receiver != null  )
        {
          Receiver.SendMessage( "BoxButtonPressed", Id, SendMessageOptions.DontRequireReceiver );
        }                                  
        mPhase = 0;
      }
    }
  }
}
