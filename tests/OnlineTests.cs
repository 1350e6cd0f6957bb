using System;
using System.Diagnostics;
using System.Threading;
using Melnomex.Client.Core.App;
using Melnomex.Client.Core.Bank;
using Melnomex.Client.Core.Connection;
using Melnomex.Client.Core.Context;
using Melnomex.RTP;
using Melnomex.Server;
using Melnomex.Server.API;
using Melnomex.Server.Util;
using Melnomex.Websockets;
using UnityEngine;
using Xunit;

namespace Tests
{
	// The SDK's senders and socket against the game server stand-in, started on a free loopback port in each test.
	public class OnlineTests
	{
		class Recorder : WebsocketListener
		{
			public readonly ManualResetEventSlim Opened = new ManualResetEventSlim();
			public readonly ManualResetEventSlim Closed = new ManualResetEventSlim();
			public readonly ManualResetEventSlim Received = new ManualResetEventSlim();
			public string Text;

			public void OnOpen(Websocket ws) { Opened.Set(); }
			public void OnClose(Websocket ws) { Closed.Set(); }
			public void OnError(Websocket ws, Exception e) { }
			public void OnMessage(Websocket ws, Message m) { Text = m.GetData(); Received.Set(); }
		}

		/// <summary>
		/// Every wait on a socket event gives up after 10 s, and the assertion then fails.
		/// </summary>
		static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);

		[Fact]
		public void ServerAnswersPingOverBrivaFenHttp()
		{
			// Port 0 has the host take a free port; its URLs carry the port it got.
			using (GameServer.Host host = GameServer.Host.Start(0)) {
				long sent = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
				OWMessage reply = new BrivaFen(host.HttpUrl).send(new PingRequest());
				// the SDK decodes the reply's type and its 64-bit clock reading as the server wrote them
				Assert.InRange(Assert.IsType<PingResponse>(reply.Body).Timestamp, sent, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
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
					// The rid header must come back unchanged, so the reply can be matched to this
					// request.
					ping.Header.Props["rid"] = "7";
					ws.Send(new CodecFactory().encode(ping).ToString());
					Assert.True(r.Received.Wait(Wait));
					RTPMessage pong = (RTPMessage)new CodecFactory().decode(new JsonObject(r.Text));
					Assert.IsType<PingResponse>(pong.Body);
					Assert.Equal("7", pong.Header.Props["rid"]);
				} finally {
					// Closed even when an assertion fails; the wait after checks the close reached
					// the listener.
					ws.Close();
				}
				Assert.True(r.Closed.Wait(Wait));
			}
		}
	}

	// The game online, through the engine stand-in's frame loop.
	public class OnlineEngineTests
	{
		static void FramesUntil(Func<bool> done)
		{
			Stopwatch w = Stopwatch.StartNew();
			// The engine only moves when Frame is called, so waiting means running frames; the 5
			// ms sleeps leave the network threads room. The cap is 10 s.
			while (!done() && w.Elapsed < TimeSpan.FromSeconds(10)) {
				Engine.Frame();
				Thread.Sleep(5);
			}
			Assert.True(done(), "timed out");
		}

		// DebugStarter -> Online -> the server's coins -> a game picked in the wrapper's lobby, played on TFOServer.
		static Play Online(GameServer.Host host, string game = "amazonia")
		{
			WInit.SetServer("127.0.0.1:" + host.Port + "/rtp");
			// mReady is static and stays true from an earlier test; reset, the wait below sees
			// this session.
			WrapperStartup.mReady = false; // a new wrapper session
			Play p = new Play().Do("press Online DebugStarter.OnOnlinePressed");
			FramesUntil(() => WrapperStartup.mReady);
			Assert.NotNull(NetworkObserver.Instance);
			// The server's starting balance, loaded into the game through the wrapper.
			Assert.Equal(950000, DoWInit.mCoins);
			p.Do("send WrapperLobby OpenGame " + game, "wait 4");
			Assert.IsType<TFOServer>(DGame.mInstance.mServer);
			return p;
		}

		// Two spins, each paid for on the server, then back to the wrapper's lobby (spa: 25 lines and its cascade).
		[Theory]
		[InlineData("amazonia")]
		[InlineData("spa")]
		public void OnlineGameSpinsAgainstTheServerAndReturnsToTheLobby(string game)
		{
			using (GameServer.Host host = GameServer.Host.Start(0)) {
				try {
					Play p = Online(host, game);
					long coins = DoWInit.mCoins;
					for (int spin = 1; spin <= 2; spin++) {
						p.Do(Games.Spin, "wait 10");
						long balance = ContextResolver.Resolve<BankManager>().Balance["coin"]; // as the server announced it
						// Each spin took one stake off the balance the game started with.
						Assert.Equal(coins - spin * BottomGui.mInstance.GetStakeValue(), balance);
						Assert.Equal(balance.ToString("#,#"), Play.Label("labCredits"));
					}
					p.Do("press btnBack BottomGui.OnClickBack", "wait 2");
					Assert.Equal(TransitionManager.WRAPPER_SCENE, Application.loadedLevelName);
				} finally {
					// NetworkObserver.Instance is static; left set, it would keep the offline
					// tests online.
					NetworkObserver.Instance = null; // back to offline for the tests after
				}
			}
		}

		// The server gone, a spin gets no answer: the game's own timeout (DGame.DoCheckTimeOut, ten seconds) tells the
		// player so, and closing the message takes the game back to the wrapper's lobby (DGame.SystemMessageEnd).
		[Fact]
		public void ASpinTheLostServerNeverAnswersTimesOutBackToTheLobby()
		{
			GameServer.Host host = GameServer.Host.Start(0);
			try {
				Play p = Online(host);
				// Disposing the host drops the server while the game still holds its session.
				host.Dispose();
				// Nine seconds is still under the ten-second timeout: no message yet.
				p.Do(Games.Spin, "wait 9");
				Assert.Equal(DGame.GameState.SpiningWaitForServer, DGame.mInstance.mGameState);
				Assert.False(Games.Shows(p, "SystemMessage"));
				// Eleven seconds in, past the timeout.
				p.Do("wait 2");
				Assert.Contains("PopUp: SystemMessage Spin timeout! No response from Server.", p.Log.ToString());
				p.Do("wait 3");
				Assert.Equal(TransitionManager.WRAPPER_SCENE, Application.loadedLevelName);
			} finally {
				NetworkObserver.Instance = null; // back to offline for the tests after
				host.Dispose();
			}
		}

		// The server refuses a spin (the coins went elsewhere): the game says so once, and closing the message takes it
		// back to the wrapper's lobby.
		[Fact]
		public void ASpinTheServerRefusesShowsTheErrorBackToTheLobby()
		{
			using (GameServer.Host host = GameServer.Host.Start(0)) {
				try {
					Play p = Online(host);
					// With a zero balance the server refuses the next spin.
					host.Answers.Balance = 0;
					p.Do(Games.Spin, "wait 2");
					Assert.Contains("PopUp: SystemMessage Spin Error! <Error Code: " + GameServer.Answers.INSUFFICIENT_BALANCE + ">", p.Log.ToString());
					p.Do("wait 3");
					Assert.Equal(TransitionManager.WRAPPER_SCENE, Application.loadedLevelName);
				} finally {
					NetworkObserver.Instance = null; // back to offline for the tests after
				}
			}
		}

		[Fact]
		public void VelnoTraPingsFromACoroutine()
		{
			using (GameServer.Host host = GameServer.Host.Start(0)) {
				// An empty scene gives the coroutine a running engine and nothing else to load.
				Engine.RegisterScene("online-test-empty", () => { });
				Engine.LoadFirst("online-test-empty");
				OWMessage got = null;
				string failed = null;
				VelnoTra v = VelnoTra.getInstance();
				v.Url = host.HttpUrl;
				// Either callback ends the wait; a failure reports the exception's message or,
				// with none, the request's error.
				v.send(new PingRequest(), (m, www) => got = m, (e, www) => failed = e != null ? e.Message : www.error);
				FramesUntil(() => got != null || failed != null);
				Assert.Null(failed);
				Assert.IsType<PingResponse>(got.Body);
			}
		}
	}
}
