/*
 * Runs a WebSocket client over a raw TCP socket on its own background thread. Connect starts
 * ThreadLoop, which moves m_state from Initial through the socket connection and the HTTP upgrade
 * handshake to Connected. From then on it polls every 10 ms for incoming frames and hands each
 * complete Message to m_listener. m_state is shared between that thread and callers: Close and
 * Disconnect set it to Disconnected to end the loop, after which OnClose fires. Send, Close,
 * Disconnect and IsConnectedAsynch use m_socket, which exists only once the worker thread has
 * created it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;

namespace Melnomex.Websockets
{
	public class Websocket
	{
		/// <summary>
		/// Fixed value the WebSocket protocol appends to the client key before hashing;
		/// GenerateSecKey uses it.
		/// </summary>
		private const string m_handshakeGUID = "258EAFA5-E914-47DA-95CA-C5AB0DC85B11";

		/// <summary>
		/// Callbacks run on the worker thread, except errors raised from Send, which run on the
		/// caller's thread.
		/// </summary>
		public WebsocketListener m_listener = null;

		private WebsocketState m_state;

		private string m_url;
		private Uri m_uri;

		private Thread m_thread;

		private Socket m_socket;

		private string []m_protocols;

		private string m_expectedHandshakeResponse;

		/// <summary>
		/// Only parses the URL, so no network work happens until Connect; a malformed url makes the
		/// Uri constructor throw here.
		/// </summary>
		public Websocket(string url, params string[] protocols)
		{
			m_url = url;
			m_protocols = protocols;

			ParseUrl();
		}

		/// <summary>
		/// Returns at once after starting a new worker thread; success is reported later through
		/// OnOpen.
		/// </summary>
		public void Connect()
		{
			m_state = WebsocketState.Initial;
			StartThread();

		}

		private void StartThread()
		{
			m_thread = new Thread(ThreadLoop);
			m_thread.Start();
		}

		private void InvokeOnOpen()
		{
			if (m_listener != null)
			{
				m_listener.OnOpen(this);
			}
		}

		private void InvokeOnClose()
		{
			if (m_listener != null)
			{
				m_listener.OnClose(this);
			}
		}

		private void InvokeOnError(Exception e)
		{
			if (m_listener != null)
			{
				m_listener.OnError(this, e);
			}
		}

		private void InvokeOnMessage(Message msg)
		{
			if (m_listener != null)
			{
				m_listener.OnMessage(this, msg);
			}
		}

		private void ThreadLoop()
		{
			try
			{
				// m_state is read again on each pass, so another thread setting Disconnected ends
				// the loop within about one sleep interval.
				while(m_state != WebsocketState.Disconnected)
				{
					switch(m_state)
					{
						case WebsocketState.Initial:
						m_state = WebsocketState.ReadyToConnect;
						break;
						
						case WebsocketState.ReadyToConnect:
						ConnectSocket();
						break;
						
						case WebsocketState.SocketConnected:
						DoHandshake();
						break;

						case WebsocketState.Handshaking:
						//Should not have to anything as it should be done in a blocking manner
						break;

						case WebsocketState.Connected:

						// Reading starts only once more than 2 bytes are buffered; ReadMessage
						// then blocks until the final frame arrives.
						if(m_socket.Available > 2)
						{
							ReadMessage();
						}

						break;

						case WebsocketState.Disconnecting:
						//Thread should not get here as we close the socket and exit thread in Close()
						break;
					}

					Thread.Sleep(10);
				}
			}
			catch(Exception e)
			{
				//Happens when thread is aborted
				if(e.GetType() == typeof(ThreadAbortException))
				{
					Console.WriteLine("Thread aborted");
				}
				else
				{
					InvokeOnError(e);
				}
			}

			// Reached both after a normal exit and after a caught exception, so the end of the
			// thread is reported as OnClose in both cases.
			InvokeOnClose();
		}
		
		private void ReadMessage()
		{
			try
			{
				Console.WriteLine("Trying to read message from websocket");

				Message msg = new Message();
				
				// A message may span several frames, so reading continues until a frame marked
				// final has been seen.
				while(!msg.SeenFinalFrame())
				{
					msg.ReadFrame(m_socket);
				}

				//Message complete
				InvokeOnMessage(msg);
			}
			catch(Exception e)
			{
				// Read errors are reported but leave m_state unchanged, so the loop keeps polling
				// afterwards.
				InvokeOnError(e);
			}
		}

		/// <summary>
		/// Requires that the worker has already created m_socket; setting Disconnected lets
		/// ThreadLoop exit and fire OnClose.
		/// </summary>
		public void Close()
		{
			//Kill socket
			m_socket.Close();
			m_state = WebsocketState.Disconnected;
		}

		public void Disconnect(bool reuseSocket)
		{
			m_socket.Disconnect(reuseSocket);
			m_state = WebsocketState.Disconnected;
		}

		public void Send(string toSend)
		{
			try
			{
				// Errors here, including a lost connection, go to OnError instead of being thrown
				// to the caller.
				if(!IsConnectedAsynch())
					throw new Exception("Socket down");

				Message msg = new Message();
				msg.SetData(toSend);
				msg.Send(m_socket);
			}
			catch(Exception e)
			{
				InvokeOnError(e);
			}
		}

		public bool IsConnected()
		{
			return (m_state == WebsocketState.Connected);
		}

		public bool IsConnectedAsynch()
		{
			// Poll with SelectRead is true when data is readable or the peer has closed, so true
			// with nothing available means closed. Example: after the peer shuts down, Poll gives
			// true and Available gives 0, so the result is false.
			bool part1 = m_socket.Poll(1, SelectMode.SelectRead);
			bool part2 = (m_socket.Available == 0);

			if (part1 && part2)
				return false;
			else return true;
		}

		private string GenerateSecKey()
		{
			// Example: 16 random bytes give a 24-character Base64 key, and the server must answer
			// with the Base64 SHA-1 of that key plus the GUID, which is stored for validation.
			byte []bytes = new byte[16];
			RandomNumberGenerator rnd = RandomNumberGenerator.Create();
			rnd.GetBytes(bytes);
			
			string b64 = Convert.ToBase64String(bytes);
			string toHash = b64 + m_handshakeGUID;
			
			byte []bytesToHash = Encoding.UTF8.GetBytes(toHash);
			SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();
			byte []hashed = sha1.ComputeHash(bytesToHash);
			
			m_expectedHandshakeResponse = Convert.ToBase64String(hashed);
			
			Console.WriteLine("Websocket: Expected return key {0}", m_expectedHandshakeResponse);
			
			return b64;
		}
		
		private string GetProtocolList()
		{
			// Null means the handshake carries no protocol list; for chat and v2 the result is
			// "chat, v2".
			if(m_protocols == null || m_protocols.Length == 0)
				return null;
				
			string protocolList = String.Empty;
			
			for(int i = 0; i < m_protocols.Length; i++)
			{
				protocolList += m_protocols[i];
				
				if(i < m_protocols.Length - 1)
					protocolList += ", ";
			}
			
			return protocolList;
		}

		private void ParseUrl()
		{
			m_uri = new Uri(m_url);
		}

		private void ConnectSocket()
		{
			// IPv4 only, matching the address that GetIPForHost picks.
			m_socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			m_socket.Connect(GetHostEndPoint());
			m_state = WebsocketState.SocketConnected;
		}

		private EndPoint GetHostEndPoint()
		{
			return new IPEndPoint(GetIPForHost(), m_uri.Port);
		}

		public IPAddress GetIPForHost()
		{
			// Returns the first IPv4 address in DNS order, so a host with only IPv6 addresses
			// makes this throw.
			IPHostEntry entry = Dns.GetHostEntry(m_uri.Host);

			foreach(IPAddress ip in entry.AddressList)
			{
				if(ip.AddressFamily == AddressFamily.InterNetwork)
				{
					return ip;
				}
			}

			throw new Exception("Could not find IPv4 address for host: " + m_uri.Host);
		}

		public string GetHost()
		{
			return m_uri.Host;
		}

		private void DoHandshake()
		{
			SendHandshake();

			string handshakeResponse = GetHandshakeResponse();
			
			// A rejected response throws, which ThreadLoop turns into OnError followed by OnClose.
			if(Handshake.ValidateHandshakeResponse(handshakeResponse, m_expectedHandshakeResponse, m_protocols))
			{
				m_state = WebsocketState.Connected;
				InvokeOnOpen();
			}
			else
				throw new Exception("Websocket handshake invalid");
		}
		
		private void SendHandshake()
		{
			// GenerateSecKey runs here and sets m_expectedHandshakeResponse, so this step must
			// come before validation.
			string handshake = Handshake.GenerateHandshake(m_uri, GenerateSecKey(), GetProtocolList());
			
			Console.WriteLine("Websocket: Sending handshake");
			Console.WriteLine(handshake);
			
			byte []handshakeBytes = Encoding.UTF8.GetBytes(handshake);
			m_socket.Send(handshakeBytes);
		}
		
		private string GetHandshakeResponse()
		{
			Console.WriteLine("Websocket: Reading handshake response");
			
			byte []data = new byte[4096];
			
			IList<ArraySegment<byte>> bufferList = new List<ArraySegment<byte>>()
			{
				new ArraySegment<byte>(data, 0, 4096)	
			};
			
			// A single Receive of up to 4096 bytes is taken as the whole response.
			int bytesReceived = m_socket.Receive(bufferList);
			
			string handshakeResponse = Encoding.UTF8.GetString(bufferList[0].Array);
			
			Console.WriteLine("Websocket: Got handshake response:\n");
			Console.WriteLine(handshakeResponse);
			
			return handshakeResponse;
		}
	}
}
