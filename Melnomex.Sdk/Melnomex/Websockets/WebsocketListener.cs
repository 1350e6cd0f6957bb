/*
 * Callback contract that Websocket uses to report open, close, error and message events.
 */
using System;

namespace Melnomex.Websockets
{
	public interface WebsocketListener
	{
		void OnOpen(Websocket ws);
		void OnClose(Websocket ws);
		void OnError(Websocket ws, Exception e);
		void OnMessage(Websocket ws, Message message);
	}
}
