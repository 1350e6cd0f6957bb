/*
 * Handles the quest map buttons: Start hides the left button on map 0 and hides the right button
 * during an asset bundle download. Back returns to the lobby, either through LobbyManager or by
 * loading startMenu in local server mode. Left and Right step through the metaGame scenes. After
 * each press, touch handling is flagged on via LobbyMapGuiTouch and switched off again 0.5 s
 * later.
 */
using UnityEngine;
using System.Collections;
using Melnomex.Client.Core.Context;
using Melnomex.Client.Core.Connection;
using Melnomex.Client.Core.Lobby;
using Melnomex.Client.Core.Promotion;

public class LobbyMapGui : MonoBehaviour
{
    public static LobbyMapGui mInstance;
    public static GameObject Fix = null;
    public UIButton btnLeft;
    public UIButton btnRight;
    public UISprite sprBgLeft;
    public UISprite sprBgRight;
    float mTweenTime = 0.4f;
    void OnDestroy()
    {
        mInstance = null;
    }
    void Start()
    {
        mInstance = this;
        // Map id 0 has no previous map, so the left button is dimmed, its collider disabled and
        // the button hidden.
        if (LobbyMapQuest.mInstance.myId == 0)
        {
            Collider collidN = btnLeft.gameObject.GetComponent<Collider>();
            collidN.enabled = false;
            sprBgLeft.color = new Color(1, 1, 1, 0.1f);
            btnLeft.gameObject.SetActive(false);
        }
        else
        {
            btnLeft.gameObject.SetActive(true);
            btnLeft.gameObject.GetComponent <Collider>().enabled = true;
            sprBgLeft.color = new Color(1, 1, 1, 1);
        }
		if( Melnomex.Client.Core.ABundle.AssetBundleAutoDownload.IsDownloading)
        {
            btnRight.gameObject.SetActive(false);
        }
    }
    public void  OnClickBackLobby ()
    {
        if(TutorialManagerPrinotor.goTut != null)
        {
            Destroy(TutorialManagerPrinotor.goTut);
        }
		if( !MainMenuGui.mIsLocalServer )
		{
            var lobbyManager = ContextResolver.Resolve<LobbyManager>();
            lobbyManager.ChangeLobbyState(true, string.Empty);
		}
		else
		{
            Application.LoadLevel("startMenu");
		}
        // The background music object is destroyed and its sounds removed only if it still exists.
        if (LobbyMapQuest.goBgMusic)
        {
            Destroy(LobbyMapQuest.goBgMusic);
            LobbyMapQuest.mInstance.RemoveSfx();
        }
    }
    /// <summary>
    /// Despite its name, this coroutine sets the touch flag back to false after 0.5 s.
    /// </summary>
    public IEnumerator SetTouchTrue()
    {
        yield return new WaitForSeconds(0.5f);
        LobbyMapGuiTouch.SetIsTouch(false);
    }
    public void  OnClickBackPanelQuest ()
    {
        LobbyMapGuiTouch.SetIsTouch(true);
        StartCoroutine(SetTouchTrue());   // apply for fade out effect delay time
    }
    public void OnClickLeft()
    {
        if (TutorialManagerPrinotor.goTut != null)
        {
            Destroy(TutorialManagerPrinotor.goTut);
        }
        // Scene stepping runs only when no NetworkObserver instance exists; otherwise only the
        // tutorial and touch handling run. Left moves metaGame4 → metaGame3 → metaGame2 →
        // metaGame, and any other scene stays loaded.
        if (NetworkObserver.Instance != null)
        {
        }
        else if (Application.loadedLevelName == "metaGame4")
        {
            Application.LoadLevel("metaGame3");
        }
        else if (Application.loadedLevelName == "metaGame3")
        {
            Application.LoadLevel("metaGame2");
        }
        else if (Application.loadedLevelName == "metaGame2")
        {
            Application.LoadLevel("metaGame");
        }
        LobbyMapGuiTouch.SetIsTouch(true);
        StartCoroutine(SetTouchTrue());   // apply for fade out effect delay time
    }

    public void OnClickRight()
    {
        if (TutorialManagerPrinotor.goTut != null)
        {
            Destroy(TutorialManagerPrinotor.goTut);
        }
        // Right moves metaGame → metaGame2 → metaGame3 → metaGame4, the mirror of OnClickLeft,
        // under the same NetworkObserver condition.
        if (NetworkObserver.Instance != null)
        {
        }
        else if (Application.loadedLevelName == "metaGame")
        {
            Application.LoadLevel("metaGame2");
        }
        else if (Application.loadedLevelName == "metaGame2")
        {
            Application.LoadLevel("metaGame3");
        }
        else if (Application.loadedLevelName == "metaGame3")
        {
            Application.LoadLevel("metaGame4");
        }
        LobbyMapGuiTouch.SetIsTouch(true);
        StartCoroutine(SetTouchTrue());   // apply for fade out effect delay time
    }
    void Update()
    {
    }
}
