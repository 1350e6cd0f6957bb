/*
 * Handles the debug start screen. In the editor, Start picks the popup list's first item as the
 * server; the buttons then change the server, wipe PlayerPrefs, or load the online or offline
 * start scene.
 */
using UnityEngine;

public class DebugStarter : MonoBehaviour
{
   public GameObject PopupList;

   void Start()
   {
      if ( UnityEngine.Application.isEditor )
      {
         UIPopupList aPopup = PopupList.GetComponent<UIPopupList>();
         aPopup.value = aPopup.items[0];

         WInit.SetServer(aPopup.value);
      }
   }

   public void OnOnlinePressed()
   {
      TutorialManagerPrinotor.InitDatas(false);
      Application.LoadLevel("casino_wrapper-startup_scene");
   }

   public void OnOfflinePressed()
   {
      // The offline start wipes every PlayerPref before loading startMenu.
      PlayerPrefs.DeleteAll();
      TutorialManagerPrinotor.InitDatas(true);
     
      Application.LoadLevel("startMenu");
   }

   public void OnServerChange()
   {
      UIPopupList aPopup = PopupList.GetComponent<UIPopupList>();
      WInit.SetServer(aPopup.value);
      Debug.Log("Server----->" + aPopup.value);
   }

   public void OnDeletePrefsPressed()
   {
      PlayerPrefs.DeleteAll();
      Debug.Log("PlayerPrefs deleted");
   }
}
