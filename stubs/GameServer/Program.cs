// Stand-in for the maker's game server: a plain server on 127.0.0.1 that speaks the SDK's protocol.
// WebSocket: RTP messages (RTPMessage JSON, the reply carries the request's "rid" header).
// HTTP POST (any path): form field `json` holding an OWMessage (BrivaFen: raw, VelnoTra: escaped); the reply is an OWMessage.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Melnomex.RTP;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace GameServer
{
	public static class Program
	{
		// dotnet run --project stubs/GameServer -- PORT
		public static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 5000;
			using (Host host = Host.Start(port)) {
				Console.WriteLine("Game server stand-in on " + host.WebsocketUrl + " and " + host.HttpUrl + " (Ctrl+C to stop)");
				host.WaitForShutdown();
			}
		}
	}

	// One running server; Dispose stops it.
	public sealed class Host : IDisposable
	{
		private readonly WebApplication mApp;
		private readonly Answers mAnswers = new Answers();
		private readonly CodecFactory mFactory = Answers.MakeFactory();
		private readonly CancellationTokenSource mStopping = new CancellationTokenSource();

		public Answers Answers { get { return mAnswers; } }
		public int Port { get; private set; }
		public string WebsocketUrl { get { return "ws://127.0.0.1:" + Port + "/rtp"; } }
		public string HttpUrl { get { return "http://127.0.0.1:" + Port + "/"; } }

		// port 0 = a free port, read back from Port.
		public static Host Start(int port)
		{
			return new Host(port);
		}

		private Host(int port)
		{
			WebApplicationBuilder builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
			builder.Logging.ClearProviders();
			builder.WebHost.UseUrls("http://127.0.0.1:" + port);
			builder.WebHost.UseShutdownTimeout(TimeSpan.FromSeconds(2));
			mApp = builder.Build();
			mApp.UseWebSockets();
			mApp.Run(Serve);
			mApp.StartAsync().GetAwaiter().GetResult();
			string address = mApp.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
			Port = new Uri(address).Port;
		}

		// Until Ctrl+C or SIGTERM.
		public void WaitForShutdown()
		{
			mApp.WaitForShutdown();
		}

		// Drops every open connection and stops.
		public void Dispose()
		{
			mStopping.Cancel();
			mApp.StopAsync().GetAwaiter().GetResult();
			((IDisposable)mApp).Dispose();
		}

		private async Task Serve(HttpContext ctx)
		{
			if (ctx.WebSockets.IsWebSocketRequest) {
				using (WebSocket ws = await ctx.WebSockets.AcceptWebSocketAsync()) {
					using (CancellationTokenSource cts = CancellationTokenSource.CreateLinkedTokenSource(ctx.RequestAborted, mStopping.Token)) {
						await ServeSocket(ws, cts.Token);
					}
				}
			} else if (HttpMethods.IsPost(ctx.Request.Method) && ctx.Request.HasFormContentType) {
				string body = await new StreamReader(ctx.Request.Body, Encoding.UTF8).ReadToEndAsync();
				string reply = AnswerHttp(JsonField(body));
				ctx.Response.ContentType = "application/json";
				await ctx.Response.WriteAsync(reply);
			} else {
				ctx.Response.StatusCode = 404;
			}
		}

		// The form's `json` value, escaped as BrivaFen and WWWForm send it, up to the next '&'.
		private static string JsonField(string body)
		{
			int at = body.IndexOf("json=", StringComparison.Ordinal);
			string value = at < 0 ? "" : body.Substring(at + 5);
			int end = value.IndexOf('&');
			return WebUtility.UrlDecode(end < 0 ? value : value.Substring(0, end));
		}

		// OWMessage in, OWMessage out (the SDK's Error for what it cannot read).
		private string AnswerHttp(string json)
		{
			OWBody reply;
			try {
				OWMessage req = (OWMessage)mFactory.decode(new JsonObject(json));
				reply = mAnswers.Answer(req.Body, null);
			} catch (Exception e) {
				reply = Answers.MakeError(Answers.INVALID_JSON, e.Message);
			}
			return mFactory.encode(new OWMessage(reply, null)).ToString();
		}

		private async Task ServeSocket(WebSocket ws, CancellationToken ct)
		{
			byte[] buffer = new byte[64 * 1024];
			try {
				while (ws.State == WebSocketState.Open) {
					MemoryStream text = new MemoryStream();
					WebSocketReceiveResult r;
					do {
						r = await ws.ReceiveAsync(new ArraySegment<byte>(buffer), ct);
						text.Write(buffer, 0, r.Count);
					} while (!r.EndOfMessage);
					if (r.MessageType == WebSocketMessageType.Close) {
						await ws.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, null, ct);
						return;
					}
					foreach (string reply in AnswerRtp(Encoding.UTF8.GetString(text.ToArray()))) {
						await ws.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(reply)), WebSocketMessageType.Text, true, ct);
					}
				}
			} catch (WebSocketException) {
				// the client went away
			} catch (OperationCanceledException) {
				// the server stops
			}
		}

		// RTPMessage in; pushes first, then the reply with the request's header ids.
		private List<string> AnswerRtp(string json)
		{
			List<OWBody> pushes = new List<OWBody>();
			RTPHeader header = new RTPHeader();
			OWBody reply;
			try {
				JsonObject msg = new JsonObject(json);
				JsonObject ids = msg.getChild("header");
				if (ids != null) {
					foreach (KeyValuePair<string, object> p in ids.getValue()) {
						if (p.Key != "_t") {
							header.Props[p.Key] = p.Value;
						}
					}
				}
				RTPMessage req = (RTPMessage)mFactory.decode(msg);
				reply = mAnswers.Answer(req.Body, pushes);
			} catch (Exception e) {
				reply = Answers.MakeError(Answers.INVALID_JSON, e.Message);
			}
			List<string> texts = new List<string>();
			foreach (OWBody push in pushes) {
				texts.Add(mFactory.encode(new RTPMessage(push, null)).ToString());
			}
			texts.Add(mFactory.encode(new RTPMessage(reply, header)).ToString());
			return texts;
		}
	}
}
