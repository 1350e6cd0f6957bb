// Stand-in for the casino wrapper host: its RTP network. Requests go out as RTPMessage, encoded by the SDK's
// CodecFactory, over the SDK's Websocket; replies come back on the socket thread, are queued, and are handed on
// the engine's frame (Pump) to the handler that asked, or to the handlers' ProcessUpdate when nobody asked.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Melnomex.RTP;
using Melnomex.Server.API;
using Melnomex.Server.Util;
using Melnomex.Websockets;

namespace Melnomex.Client.Core.RTP.Base
{
	public enum Services
	{
		Owp
	}

	public delegate void MessageHandler(RTPMessage msg);

	public abstract class BaseServiceHandler
	{
		public string ServiceId { get; private set; }
		public Client Owner { get; internal set; }

		protected BaseServiceHandler(string serviceId)
		{
			ServiceId = serviceId;
		}

		// A message nobody asked for (a push); true = taken.
		protected abstract bool ProcessUpdate(RTPMessage msg);

		internal bool OfferUpdate(RTPMessage msg) { return ProcessUpdate(msg); }

		protected void SendMessage(OWBody req, Services svc, MessageHandler onReply)
		{
			Owner.Send(this, req, svc, onReply);
		}
	}

	public class NetworkService
	{
		public Client Client = new Client();

		public T FindServiceHandler<T>() where T : BaseServiceHandler, new()
		{
			return Client.FindServiceHandler<T>();
		}
	}

	public class Client : WebsocketListener
	{
		public const string REQUEST_ID = "rid";
		public const string SERVICE_ID = "svc";
		public static readonly TimeSpan REPLY_TIMEOUT = TimeSpan.FromSeconds(10);

		private readonly CodecFactory mFactory = new CodecFactory();
		private readonly Dictionary<Type, BaseServiceHandler> mHandlers = new Dictionary<Type, BaseServiceHandler>();
		private readonly Dictionary<string, MessageHandler> mWaiting = new Dictionary<string, MessageHandler>();
		private readonly List<string> mOutbox = new List<string>();
		private readonly ConcurrentQueue<Action> mInbox = new ConcurrentQueue<Action>();
		private readonly AutoResetEvent mArrived = new AutoResetEvent(false);
		private Websocket mSocket;
		private volatile bool mOpen;
		private int mNextId;

		// Raised on the engine's frame when the connection ends (closed, dropped or failed).
		public event Action<string> OnDisconnected;

		// One handler per type (two project handlers share a service id).
		public T FindServiceHandler<T>() where T : BaseServiceHandler, new()
		{
			BaseServiceHandler h;
			if (!mHandlers.TryGetValue(typeof(T), out h)) {
				h = new T();
				h.Owner = this;
				mHandlers[typeof(T)] = h;
			}
			return (T)h;
		}

		// Runs the callback on the engine's frame.
		public void QueueEventCallback<T>(Action<T> callback, T arg)
		{
			Post(() => callback(arg));
		}

		private void Post(Action a)
		{
			mInbox.Enqueue(a);
			mArrived.Set();
		}

		public void Connect(string url)
		{
			mSocket = new Websocket(url);
			mOpen = false;
			mSocket.m_listener = this;
			mSocket.Connect();
		}

		internal void Send(BaseServiceHandler from, OWBody body, Services svc, MessageHandler onReply)
		{
			if (mSocket == null) {
				UnityEngine.Debug.Log("Wrapper offline, not sent: " + body.GetType().Name);
				return;
			}
			string id = (++mNextId).ToString();
			RTPMessage msg = new RTPMessage(body, null);
			msg.Header.Props[REQUEST_ID] = id;
			msg.Header.Props[SERVICE_ID] = from.ServiceId;
			if (onReply != null) {
				mWaiting[id] = onReply;
			}
			mOutbox.Add(mFactory.encode(msg).ToString());
			Flush();
		}

		private void Flush()
		{
			if (!mOpen || mSocket == null) {
				return;
			}
			foreach (string text in mOutbox) {
				mSocket.Send(text);
			}
			mOutbox.Clear();
		}

		// Called on the engine's frame: sends what waited for the connection, then hands on what arrived.
		// Simulated time does not wait for the network, so a frame that expects an answer (the connection
		// opening, a reply) waits for the next message, as the engine's WWW waits for its reply.
		public void Pump()
		{
			Flush();
			Stopwatch waited = Stopwatch.StartNew();
			while (mSocket != null && (!mOpen || mWaiting.Count > 0) && mInbox.IsEmpty && waited.Elapsed < REPLY_TIMEOUT) {
				mArrived.WaitOne(REPLY_TIMEOUT - waited.Elapsed);
			}
			if (mSocket != null && mInbox.IsEmpty && waited.Elapsed >= REPLY_TIMEOUT) {
				UnityEngine.Debug.LogError("Wrapper: no answer from the server in " + REPLY_TIMEOUT.TotalSeconds + " s");
				Websocket s = mSocket;
				mOpen = false;
				try {
					s.Close(); // the socket thread then reports OnClose
				} catch (Exception) {
					Lost(s, "no answer");
				}
			}
			if (mOpen && mSocket != null && !mSocket.IsConnectedAsynch()) {
				// The peer went away: closing ends the socket thread, which reports OnClose.
				mOpen = false;
				mSocket.Close();
			}
			Action a;
			while (mInbox.TryDequeue(out a)) {
				try {
					a();
				} catch (Exception e) {
					UnityEngine.Debug.LogError("Wrapper: " + e);
				}
			}
			Flush();
		}

		private void Dispatch(string text)
		{
			RTPMessage msg = (RTPMessage)mFactory.decode(new JsonObject(text));
			User_BalanceUpdatedBase balance = msg.Body as User_BalanceUpdatedBase;
			if (balance != null && balance.BalanceUpdates != null) {
				Melnomex.Client.Core.Context.ContextResolver.Resolve<Melnomex.Client.Core.Bank.BankManager>()
					.Apply(balance.BalanceUpdates, FindServiceHandler<Melnomex.Client.Core.RTP.ServiceHandlers.BankServiceHandler>());
			}
			object rid;
			MessageHandler handler;
			if (msg.Header.Props.TryGetValue(REQUEST_ID, out rid) && rid != null && mWaiting.TryGetValue(rid.ToString(), out handler)) {
				mWaiting.Remove(rid.ToString());
				handler(msg);
				return;
			}
			foreach (BaseServiceHandler h in new List<BaseServiceHandler>(mHandlers.Values)) {
				if (h.OfferUpdate(msg)) {
					return;
				}
			}
		}

		// WebsocketListener: called on the socket thread, so everything goes through the inbox.
		public void OnOpen(Websocket ws)
		{
			// This runs on the SDK's socket thread: as in a Unity app, it must not keep the program alive on quit.
			Thread.CurrentThread.IsBackground = true;
			Post(() => { if (ws == mSocket) { mOpen = true; } });
		}

		public void OnClose(Websocket ws)
		{
			Post(() => Lost(ws, "closed"));
		}

		public void OnError(Websocket ws, Exception e)
		{
			Post(() => Lost(ws, e.Message));
		}

		public void OnMessage(Websocket ws, Message message)
		{
			string text = message.GetData();
			Post(() => Dispatch(text));
		}

		// Requests of a connection that is gone get no answer.
		private void Forget()
		{
			mWaiting.Clear();
			mOutbox.Clear();
		}

		private void Lost(Websocket ws, string why)
		{
			if (ws != mSocket) {
				return; // closed on purpose, or already reported
			}
			UnityEngine.Debug.Log("Wrapper connection lost: " + why);
			mSocket = null;
			mOpen = false;
			Forget();
			if (OnDisconnected != null) {
				OnDisconnected(why);
			}
		}
	}
}
