/*
 * Turns clicks on this object's collider into a message. On any key or button press it raycasts
 * from the mouse through the chosen camera and, when the nearest hit is this transform, sends
 * ColliderClicked with Id to Receiver.
 */
using UnityEngine;

public class ColliderClicked : MonoBehaviour
{
   public int Id;
   public GameObject Receiver;
   public GameObject CameraObj;
   Camera mCamera;

   void Start()
   {
      if ( CameraObj == null )
      {
         mCamera = DGame.GetMyMainCamera();
      }
      else
      {
         mCamera = CameraObj.GetComponent<Camera>();
      }
   }

   void Update()
   {
      if ( Input.anyKeyDown )
      {
         RaycastHit hit;

         Ray ray = mCamera.ScreenPointToRay(Input.mousePosition);

         if ( Physics.Raycast(ray, out hit ) )
         {
            if (hit.transform == transform)
            {
               if ( Receiver != null )
               {
                  Receiver.SendMessage("ColliderClicked", Id,  SendMessageOptions.DontRequireReceiver);
               }
            }
         }
      }
   }
}
