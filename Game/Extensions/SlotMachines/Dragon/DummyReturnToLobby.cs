/*
 * Waits three seconds after Start, then exits the current game once through the app's transition
 * manager.
 */
using UnityEngine;
using Melnomex.Client.Core.Context;
using Melnomex.Client.Core.App;
using Melnomex.Client.DataAccess.Http.V1140;
using Melnomex.Client.DataAccess.Http.V1140.Responses;
using Melnomex.Client.Data.Zeus.Chats;
using Melnomex.Client.Data.Zeus.Games;
using Melnomex.Client.Data.Zeus.Players;
using Melnomex.Client.Data.Zeus.Wallets;
using Melnomex.Client.Gui;
using Melnomex.Client.Gui.MessageBox;
using Melnomex.Client.Gui.Components;
using Melnomex.Client.Managers;
using Melnomex.Client.Models.Connections;
using Melnomex.Client.Utils.Logger;

public class DummyReturnToLobby : MonoBehaviour {

    private float mCnt;

    void Start() {
        mCnt = 0.0f;
    }

    void Update() {
        mCnt += Time.deltaTime;
        if (mCnt > 3.0f) {
            // Setting the counter to -99999 stops a repeat exit: it would need about 100,002 more
            // seconds to pass 3 again.
            mCnt = -99999.0f;
			Melnomex.Client.Core.Context.ContextResolver.Resolve<Melnomex.Client.Core.App.AppManager>().TransitionManager.ExitGame();
        }
    }

}
