using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Melnomex.Server.API;
using Melnomex.Server.API.OWSlots;
using Melnomex.Server.API.Powerup;
using Melnomex.Server.Codecs.OWSlots;
using Melnomex.Server.Util;
using Melnomex.Websockets;
using Xunit;

namespace Tests
{
	public class SdkTests
	{
		[Fact]
		public void FactoryRegistersEveryAutogenPair()
		{
			CodecFactory factory = new CodecFactory();
			// Every tag must decode, but encoding is checked only for concrete data types that
			// have a parameterless constructor.
			foreach (KeyValuePair<string, AutogenEntry> p in Autogen.Types) {
				JsonObject json = new JsonObject();
				json.putString("_t", p.Key);
				Assert.True(factory.canDecode(json), p.Key);
				Type data = p.Value.Data;
				if (!data.IsAbstract && data.GetConstructor(Type.EmptyTypes) != null) {
					Assert.True(factory.canEncode(Activator.CreateInstance(data)), data.FullName);
				}
			}
		}

		[Fact]
		public void SpinMessageRoundTripsThroughJsonText()
		{
			CodecFactory factory = new CodecFactory();
			// Smid holds quotes, non-ASCII and reserved characters so escaping through JSON text
			// is exercised. IsAuto stays unset so an absent optional field must decode as null.
			OW_Spin spin = new OW_Spin {
				Lines = 20, Betper = 5, Smid = "amazonia +&% \"ü\"", IsFree = true,
				Pups = new List<object> { "x2" },
				Forced = new List<List<int>> { new List<int> { 1, 2, 3 }, new List<int> { 4, 5, 6 } }
			};
			OWMessage sent = new OWMessage(spin);
			// Header props travel with the message, apart from the body.
			sent.Header.Props["cid"] = "c1";

			string text = factory.encode(sent).ToString();
			OWMessage got = (OWMessage)factory.decode(new JsonObject(text));

			Assert.Equal("c1", got.Header.Props["cid"]);
			OW_Spin body = Assert.IsType<OW_Spin>(got.Body);
			Assert.Equal(20, body.Lines);
			Assert.Equal(5, body.Betper);
			Assert.Equal(spin.Smid, body.Smid);
			Assert.True(body.IsFree);
			Assert.Null(body.IsAuto);
			Assert.Equal(new List<object> { "x2" }, body.Pups);
			Assert.Equal(spin.Forced, body.Forced);
		}

		[Fact]
		public void DecodingWithoutRequiredFieldFails()
		{
			CodecFactory factory = new CodecFactory();
			// The message names the data type and the first missing field.
			Exception e = Assert.Throws<Exception>(() => factory.decode(new JsonObject("{\"_t\":\"owslot.results\",\"wagered\":1}")));
			Assert.Equal("Missing required field in encoding: OW_SpinResults.Config", e.Message);
			// Lines, betper and forced alone are not enough: a spin must carry smid.
			e = Assert.Throws<Exception>(() => factory.decode(new JsonObject("{\"_t\":\"owslot.spin\",\"lines\":20,\"betper\":1,\"forced\":[]}")));
			Assert.Contains("smid", e.Message);

			// what encode leaves out is not required: a spin with no forced reels, a powerup reply's clock in milliseconds
			OW_Spin plain = (OW_Spin)factory.decode(factory.encode(new OW_Spin { Lines = 20, Betper = 1, Smid = "cats" }));
			Assert.Null(plain.Forced);
			// The now value exceeds int range, so it has to decode into a long without truncation.
			object activated = factory.decode(new JsonObject("{\"_t\":\"powerup.activatedRes\",\"pup\":{\"_t\":\"activePowerup\",\"p\":\"x2\",\"t\":\"coin\",\"e\":0},\"now\":1797110877325}"));
			Assert.Equal(1797110877325, ((Powerup_ActivatedRes)activated).Now);
		}

		[Fact]
		public async Task MessageFramesCrossASocketPair()
		{
			// Port 0 lets the system choose a free port.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			try {
				using (Socket client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp)) {
					client.Connect(listener.LocalEndpoint);
					using (Socket server = listener.AcceptSocket()) {
						// The 300 and 70000 character payloads exceed 125 and 65535 bytes, so they
						// take the 16-bit and the 64-bit extended length forms of RFC 6455. The ü
						// checks multi-byte UTF-8.
						foreach (string text in new[] { "{\"_t\":\"pingReq\"} ü", new string('x', 300), new string('y', 70000) }) {
							Message sent = new Message();
							sent.SetData(text);
							// The send runs on another task because a large frame can fill the
							// socket buffer, and a synchronous send would then block until
							// ReadFrame drains it.
							Task sending = Task.Run(() => sent.Send(client));
							Message got = new Message();
							got.ReadFrame(server);
							await sending;
							Assert.True(got.SeenFinalFrame());
							Assert.Equal(text, got.GetData());
						}

						// Server frames come unmasked and may be split: "abc" (no FIN), then "de" (FIN);
						// a ping between them (a control frame, FIN set) adds nothing and ends nothing
						server.Send(new byte[] { 0x01, 3, (byte)'a', (byte)'b', (byte)'c', 0x89, 2, (byte)'h', (byte)'i', 0x80, 2, (byte)'d', (byte)'e' });
						Message split = new Message();
						// Each ReadFrame reads one frame: text, then ping, then continuation.
						split.ReadFrame(client);
						Assert.False(split.SeenFinalFrame());
						split.ReadFrame(client);
						Assert.False(split.SeenFinalFrame());
						split.ReadFrame(client);
						Assert.True(split.SeenFinalFrame());
						Assert.Equal("abcde", split.GetData());
					}
				}
			} finally {
				listener.Stop();
			}
		}

		[Fact]
		public void HandshakeRequestAndAcceptCheck()
		{
			// The key and accept value of RFC 6455 section 1.3.
			string request = Handshake.GenerateHandshake(new Uri("ws://127.0.0.1:8080/rtp?x=1"), "dGhlIHNhbXBsZSBub25jZQ==", "chat");
			Assert.StartsWith("GET /rtp?x=1 HTTP/1.1\r\nHost: 127.0.0.1:8080\r\n", request);
			Assert.Contains("Sec-WebSocket-Key: dGhlIHNhbXBsZSBub25jZQ==\r\n", request);
			Assert.Contains("Sec-WebSocket-Protocol: chat\r\n", request);
			Assert.EndsWith("\r\n\r\n", request);

			string response = "HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\n"
				+ "Sec-WebSocket-Accept: s3pPLMBiTxaQ9kYGzzhZRbK+xOo=\r\nSec-WebSocket-Protocol: chat\r\n\r\n\0\0";
			string[] chat = { "chat" };
			Assert.True(Handshake.ValidateHandshakeResponse(response, "s3pPLMBiTxaQ9kYGzzhZRbK+xOo=", chat));
			Assert.False(Handshake.ValidateHandshakeResponse(response, "wrong=", chat));
			// An empty protocol list rejects a response that names a protocol.
			Assert.False(Handshake.ValidateHandshakeResponse(response, "s3pPLMBiTxaQ9kYGzzhZRbK+xOo=", new string[0]));
			// A status other than 101 fails even with the right accept value.
			Assert.False(Handshake.ValidateHandshakeResponse(response.Replace("101", "400"), "s3pPLMBiTxaQ9kYGzzhZRbK+xOo=", chat));
		}

		[Fact]
		public void WholeNumbersArriveAsLongAndBecomeIntLists()
		{
			OW_SpinCodec codec = new OW_SpinCodec();
			JsonObject json = new JsonObject("{\"reels\":[[0,1,2],[3]],\"f\":1.5}");

			// Whole JSON numbers arrive as long, so they are read as long and then converted to
			// int. Reading them as int directly throws.
			List<List<int>> reels = codec.xformListOfLists<long, int>(codec.extractListOfLists<long>(json, "reels"));
			Assert.Equal(new List<List<int>> { new List<int> { 0, 1, 2 }, new List<int> { 3 } }, reels);
			// A fractional number arrives as double.
			Assert.IsType<double>(json.get("f"));
			Assert.Throws<InvalidCastException>(() => codec.extractListOfLists<int>(json, "reels"));
		}

		[Fact]
		public void DecodeChecksTheTypeTag()
		{
			OW_SpinCodec codec = new OW_SpinCodec();
			Exception e = Assert.Throws<Exception>(() => codec.decode(new JsonObject("{\"_t\":\"owslot.results\"}")));
			Assert.Equal("Type mismatch: owslot.results != owslot.spin", e.Message);

			// An untagged object is only reported and then decoded.
			OW_Spin spin = (OW_Spin)codec.decode(new JsonObject("{\"lines\":9,\"betper\":2,\"smid\":\"cats\",\"forced\":[]}"));
			Assert.Equal(9, spin.Lines);
		}
	}
}
