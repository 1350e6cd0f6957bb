// Stand-in for the casino wrapper host: the root script of its startup scene ("casino_wrapper-startup_scene"),
// i.e. the wrapper app's lobby. On Start it connects to the server named by WInit.SetServer with the SDK's
// Websocket, sets NetworkObserver.Instance, sends the slot init and fills DoWInit; OpenGame(name) opens a game
// scene. Replies are handed to the game on the engine's frame by a kept object ("WrapperNetwork").
using System;
using System.Collections.Generic;
using Melnomex.Client.App;
using Melnomex.Client.Core.App;
using Melnomex.Client.Core.Connection;
using Melnomex.Client.Core.Context;
using Melnomex.Client.Core.Events;
using Melnomex.Client.Core.RTP.Base;
using Melnomex.RTP;
using Melnomex.Server.API;
using Melnomex.Server.API.OWSlots;
using UnityEngine;

public class WrapperStartup : MonoBehaviour
{
	// The server stand-in keeps no levels: the wrapper's player is at level 10 (the game's own editor default).
	public const int PLAYER_LEVEL = 10;

	public static bool mReady;          // the server's init reply arrived
	private static string mPendingGame; // asked for before the init reply

	private static WrapperNetwork mNetwork; // kept across scenes
	private UILabel mLabel;             // what the lobby screen shows

	void Start()
	{
		mLabel = gameObject.AddComponent<UILabel>();
		if (NetworkObserver.Instance == null) {
			Connect();
		}
		if (NetworkObserver.Instance != null && mNetwork == null) {
			GameObject go = new GameObject("WrapperNetwork");
			mNetwork = go.AddComponent<WrapperNetwork>();
			DontDestroyOnLoad(go);
		}
		Debug.Log("Wrapper lobby: " + (mReady ? "ready" : "connecting to " + WInit.GetServer()) + "; OpenGame(<scene name>) starts a game");
		OWEventManager.Instance.RaiseEvent(OWEvent.LobbyPanelWillShow, null);
	}

	void Update()
	{
		mLabel.text = mReady
			? "Lobby: coins " + ContextResolver.Resolve<Melnomex.Client.Core.Bank.BankManager>().Balance["coin"] + " (OpenGame <scene>)"
			: "Lobby: connecting to " + WInit.GetServer();
	}

	// The lobby's game pick: the scene name of a game ("amazonia" ... "spa").
	public void OpenGame(string aName)
	{
		if (!mReady) {
			Debug.Log("Wrapper: " + aName + " opens once the server has answered");
			mPendingGame = aName;
			return;
		}
		ContextResolver.Resolve<TransitionManager>().EnterGame(aName);
	}

	public static string ServerUrl()
	{
		string s = WInit.GetServer();
		if (string.IsNullOrEmpty(s)) {
			return null;
		}
		if (!s.Contains("://")) {
			s = "ws://" + s;
		}
		return s;
	}

	private static void Connect()
	{
		string url = ServerUrl();
		if (url == null) {
			Debug.LogError("Wrapper: no server set (WInit.SetServer): staying offline");
			return;
		}
		mReady = false;
		ContextResolver.Resolve<AppManager>().Level["sky"] = PLAYER_LEVEL;
		Client client = ContextResolver.Resolve<NetworkService>().Client;
		client.OnDisconnected -= OnDisconnected;
		client.OnDisconnected += OnDisconnected;
		client.Connect(url);
		NetworkObserver.Instance = new NetworkObserver();
		client.FindServiceHandler<WrapperServiceHandler>().SendInit();
	}

	private static void OnDisconnected(string aWhy)
	{
		Debug.LogError("Wrapper: connection to the server lost (" + aWhy + ")");
	}

	internal static void Initialized(OW_InitRes aRes)
	{
		DoWInit.mMaxBets = aRes.MaxBets;
		DoWInit.mMaxLines = aRes.MaxLines;
		SkyAppManager app = (SkyAppManager)ContextResolver.Resolve<AppManager>();
		app.ValidBets.Clear();
		if (aRes.ValidBets != null) {
			foreach (object b in aRes.ValidBets) {
				app.ValidBets.Add(Convert.ToInt32(b));
			}
		}
		DoWInit.mCoins = ContextResolver.Resolve<Melnomex.Client.Core.Bank.BankManager>().Balance["coin"];
		mReady = true;
		Debug.Log("Wrapper: connected, coins " + DoWInit.mCoins);
		if (mPendingGame != null) {
			string game = mPendingGame;
			mPendingGame = null;
			ContextResolver.Resolve<TransitionManager>().EnterGame(game);
		}
	}
}

// Kept across scenes: hands what the server sent to the game on each frame.
public class WrapperNetwork : MonoBehaviour
{
	void Update()
	{
		ContextResolver.Resolve<NetworkService>().Client.Pump();
	}
}

// The wrapper's own slot init (the game's TFOServer sends its own through SlotServiceHandler).
public class WrapperServiceHandler : BaseServiceHandler
{
	public WrapperServiceHandler() : base("wrappersh") { }

	protected override bool ProcessUpdate(RTPMessage msg) { return false; }

	public void SendInit()
	{
		SendMessage(new OW_Init(), Services.Owp, HandleInit);
	}

	private void HandleInit(RTPMessage msg)
	{
		OW_InitRes res = msg.Body as OW_InitRes;
		if (res == null) {
			Debug.LogError("Wrapper: init refused: " + msg.Body);
			return;
		}
		WrapperStartup.Initialized(res);
	}
}
