using System;
using System.Text;

namespace Melnomex.Websockets
{
	// The client side of the websocket opening handshake (RFC 6455, section 4).
	public static class Handshake
	{
		public static string GenerateHandshake(Uri uri, string secKey, string protocolList)
		{
			StringBuilder handshake = new StringBuilder();

			// PathAndQuery keeps the query string, and Authority includes any non-default port.
			handshake.Append("GET " + uri.PathAndQuery + " HTTP/1.1\r\n");
			handshake.Append("Host: " + uri.Authority + "\r\n");
			handshake.Append("Upgrade: websocket\r\n");
			handshake.Append("Connection: Upgrade\r\n");
			handshake.Append("Sec-WebSocket-Key: " + secKey + "\r\n");
			handshake.Append("Sec-WebSocket-Version: 13\r\n");

			// If protocolList is null, the Sec-WebSocket-Protocol header is left out entirely.
			if(protocolList != null)
				handshake.Append("Sec-WebSocket-Protocol: " + protocolList + "\r\n");

			// The empty line ends the header block.
			handshake.Append("\r\n");

			return handshake.ToString();
		}

		// True when the server switched protocols, upgraded to websocket, answered the key
		// with the expected accept value and chose no protocol the client did not offer.
		public static bool ValidateHandshakeResponse(string response, string expectedAccept, string []protocols)
		{
			if(response == null)
				return false;

			// Only text before the first blank line is examined, and a response without one is
			// rejected.
			int end = response.IndexOf("\r\n\r\n");
			if(end < 0)
				return false;

			string []lines = response.Substring(0, end).Split(new string[] { "\r\n" }, StringSplitOptions.None);
			string []status = lines[0].Split(' ');

			// "HTTP/1.1 101 Switching Protocols" splits to ["HTTP/1.1", "101", ...]. Only the
			// first two parts are checked.
			if(status.Length < 2 || !status[0].StartsWith("HTTP/") || status[1] != "101")
				return false;

			string upgrade = null, connection = null, accept = null, protocol = null;

			for(int i = 1; i < lines.Length; i++)
			{
				int colon = lines[i].IndexOf(':');
				if(colon < 0)
					continue;

				// Header names match case-insensitively. If a header repeats, the last value wins.
				string name = lines[i].Substring(0, colon).Trim().ToLowerInvariant();
				string value = lines[i].Substring(colon + 1).Trim();

				if(name == "upgrade") upgrade = value;
				else if(name == "connection") connection = value;
				else if(name == "sec-websocket-accept") accept = value;
				else if(name == "sec-websocket-protocol") protocol = value;
			}

			if(upgrade == null || !upgrade.Equals("websocket", StringComparison.OrdinalIgnoreCase))
				return false;

			// Connection may list several tokens, e.g. "keep-alive, Upgrade", so this is a
			// substring test.
			if(connection == null || connection.IndexOf("upgrade", StringComparison.OrdinalIgnoreCase) < 0)
				return false;

			// The accept value must match exactly and case-sensitively.
			if(accept != expectedAccept)
				return false;

			// The server may omit the protocol. If it names one, that name must exactly match an
			// offered entry.
			if(protocol != null)
				return protocols != null && Array.IndexOf(protocols, protocol) >= 0;

			return true;
		}
	}
}
