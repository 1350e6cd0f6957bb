/*
 * Connection stages that drive the switch in the Websocket worker thread's loop.
 */
namespace Melnomex.Websockets
{
	public enum WebsocketState
	{
		Initial,
		ReadyToConnect,
		SocketConnected,
		Handshaking,
		Connected,
		Disconnecting,
		Disconnected
	}
}
