using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Melnomex.Client.App;
using Melnomex.Client.Core.App;
using Melnomex.Client.Core.Connection;
using Melnomex.Client.Core.Context;
using Melnomex.Client.Core.RTP.Base;
using Melnomex.Client.Core.RTP.ServiceHandlers;
using Melnomex.RTP;
using Melnomex.Server;
using Melnomex.Server.API;
using Melnomex.Server.API.OWSlots;
using Melnomex.Server.Util;
using Melnomex.Websockets;
using UnityEngine;
using Xunit;

namespace Tests
{
	// Online jobs against the game server stand-in, started on a free loopback port in each test.
	public class OnlineTests
	{
		class Recorder : WebsocketListener
		{
			public readonly ManualResetEventSlim Opened = new ManualResetEventSlim();
			public readonly ManualResetEventSlim Closed = new ManualResetEventSlim();
			public readonly ManualResetEventSlim Failed = new ManualResetEventSlim();
			public readonly ManualResetEventSlim Received = new ManualResetEventSlim();
			public string Text;

			public void OnOpen(Websocket ws) { Opened.Set(); }
			public void OnClose(Websocket ws) { Closed.Set(); }
			public void OnError(Websocket ws, Exception e) { Failed.Set(); }
			public void OnMessage(Websocket ws, Message m) { Text = m.GetData(); Received.Set(); }
		}

		static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);

		// Pumps the wrapper's client (as its frame would) until the condition holds.
		static void PumpUntil(Client client, Func<bool> done)
		{
			Stopwatch w = Stopwatch.StartNew();
			while (!done() && w.Elapsed < Wait) {
				client.Pump();
				Thread.Sleep(5);
			}
			Assert.True(done(), "timed out");
		}

		[Fact]
		public void ServerAnswersPingOverBrivaFenHttp()
		{
			using (GameServer.Host host = GameServer.Host.Start(0)) {
				OWMessage reply = new BrivaFen(host.HttpUrl).send(new PingRequest());
				Assert.True(((PingResponse)reply.Body).Timestamp > 0);
			}
		}

		[Fact]
		public void WebsocketConnectsSendsReceivesAndCloses()
		{
			using (GameServer.Host host = GameServer.Host.Start(0)) {
				Recorder r = new Recorder();
				Websocket ws = new Websocket(host.WebsocketUrl);
				ws.m_listener = r;
				try {
					ws.Connect();
					Assert.True(r.Opened.Wait(Wait));
					RTPMessage ping = new RTPMessage(new PingRequest(), null);
					ping.Header.Props["rid"] = "7";
					ws.Send(new CodecFactory().encode(ping).ToString());
					Assert.True(r.Received.Wait(Wait));
					RTPMessage pong = (RTPMessage)new CodecFactory().decode(new JsonObject(r.Text));
					Assert.IsType<PingResponse>(pong.Body);
					Assert.Equal("7", pong.Header.Props["rid"]);
				} finally {
					ws.Close();
				}
				Assert.True(r.Closed.Wait(Wait));
			}
		}

		[Fact]
		public void SlotSpinRoundTripReachesItsEventAndTheBalance()
		{
			using (GameServer.Host host = GameServer.Host.Start(0)) {
				Client client = new Client();
				client.Connect(host.WebsocketUrl);
				try {
					List<List<int>> forced = new List<List<int>>();
					for (int c = 0; c < 5; ++c) {
						forced.Add(new List<int> { c, c + 1, c + 2 });
					}
					OW_SpinResponse got = null;
					long balance = -1;
					SlotServiceHandler slot = client.FindServiceHandler<SlotServiceHandler>();
					slot.OnSlotSpin += (ok, error, res) => { Assert.True(ok); got = res; };
					client.FindServiceHandler<BankServiceHandler>().OnCurrencyUpdated += (b, diff, currency) => balance = b;
					slot.Spin(false, "amazonia", 5, 2, null, false, forced);
					PumpUntil(client, () => got != null && balance >= 0);
					Assert.Equal(forced, got.Results.Reels);
					Assert.Equal(5, got.Results.Stops.Count);
					Assert.Equal(host.Answers.Balance, balance);
					Assert.Equal(950000 - 5 * 2, balance);
				} finally {
					client.Close();
				}
			}
		}

		[Fact]
		public void ServerErrorReachesTheHandlersErrorBranch()
		{
			using (GameServer.Host host = GameServer.Host.Start(0)) {
				Client client = new Client();
				client.Connect(host.WebsocketUrl);
				try {
					bool called = false;
					Error error = null;
					OW_SpinResponse res = null;
					SlotServiceHandler slot = client.FindServiceHandler<SlotServiceHandler>();
					slot.OnSlotSpin += (ok, e, r) => { called = true; Assert.False(ok); error = e; res = r; };
					slot.Spin(false, "no-such-game", 5, 2, null, false, null);
					PumpUntil(client, () => called);
					Assert.Null(res);
					Assert.Equal(GameServer.Answers.INVALID_FIELD_VALUE, error.Code);
				} finally {
					client.Close();
				}
			}
		}

		[Fact]
		public void DroppedConnectionRaisesCloseOrError()
		{
			GameServer.Host host = GameServer.Host.Start(0);
			Recorder r = new Recorder();
			Websocket ws = new Websocket(host.WebsocketUrl);
			ws.m_listener = r;
			Client client = new Client();
			string lost = null;
			client.OnDisconnected += why => lost = why;
			try {
				ws.Connect();
				client.Connect(host.WebsocketUrl);
				Assert.True(r.Opened.Wait(Wait));
				PumpUntil(client, () => client.IsConnected);
				host.Dispose();
				// The SDK socket notices the drop when it next sends; the wrapper's frame notices it by itself.
				Stopwatch w = Stopwatch.StartNew();
				while (!r.Failed.IsSet && !r.Closed.IsSet && w.Elapsed < Wait) {
					ws.Send("{}");
					Thread.Sleep(20);
				}
				Assert.True(r.Failed.IsSet || r.Closed.IsSet);
				PumpUntil(client, () => lost != null);
				Assert.False(client.IsConnected);
			} finally {
				ws.Close();
				client.Close();
				host.Dispose();
			}
		}
	}

	// The same, through the engine stand-in's frame loop.
	public class OnlineEngineTests
	{
		static void FramesUntil(Func<bool> done)
		{
			Stopwatch w = Stopwatch.StartNew();
			while (!done() && w.Elapsed < TimeSpan.FromSeconds(10)) {
				Engine.Frame();
				Thread.Sleep(5);
			}
			Assert.True(done(), "timed out");
		}

		// DebugStarter -> Online -> a game picked in the wrapper's lobby -> two spins -> back to the lobby.
		[Fact]
		public void OnlineGameSpinsAgainstTheServerAndReturnsToTheLobby()
		{
			using (GameServer.Host host = GameServer.Host.Start(0)) {
				try {
					WInit.SetServer("127.0.0.1:" + host.Port + "/rtp");
					Play p = new Play().Do("press Online DebugStarter.OnOnlinePressed");
					FramesUntil(() => WrapperStartup.mReady);
					Assert.NotNull(NetworkObserver.Instance);
					Assert.Equal(950000, DoWInit.mCoins);

					p.Do("send WrapperLobby OpenGame amazonia", "wait 4");
					Assert.IsType<TFOServer>(DGame.mInstance.mServer);
					long coins = DoWInit.mCoins;
					for (int spin = 1; spin <= 2; spin++) {
						p.Do("press btnSpin BottomGui.OnClickSpinButtom", "wait 10");
						Assert.Equal(coins - spin * BottomGui.mInstance.GetStakeValue(), host.Answers.Balance);
						Assert.Equal(host.Answers.Balance.ToString("#,#"), Play.Label("labCredits"));
					}
					p.Do("press btnBack BottomGui.OnClickBack", "wait 2");
					Assert.Equal(TransitionManager.WRAPPER_SCENE, Application.loadedLevelName);
				} finally {
					WrapperStartup.Disconnect();
					Engine.Reset();
				}
			}
		}

		[Fact]
		public void VelnoTraPingsFromACoroutine()
		{
			using (GameServer.Host host = GameServer.Host.Start(0)) {
				try {
					Engine.RegisterScene("online-test-empty", () => { });
					Engine.LoadFirst("online-test-empty");
					OWMessage got = null;
					string failed = null;
					VelnoTra v = VelnoTra.getInstance();
					v.Url = host.HttpUrl;
					v.send(new PingRequest(), (m, www) => got = m, (e, www) => failed = e != null ? e.Message : www.error);
					FramesUntil(() => got != null || failed != null);
					Assert.Null(failed);
					Assert.IsType<PingResponse>(got.Body);
				} finally {
					Engine.Reset();
				}
			}
		}
	}
}
