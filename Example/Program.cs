// Example caller of the SDK's HTTP senders: a ping, a spin and a bad spin, sent to a game server
// (dotnet run --project Example -- 127.0.0.1:5055) through BrivaFen (blocking form post) and through
// VelnoTra (a WWW coroutine, run on the engine stand-in's frame loop as a Unity host runs it).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Melnomex.Server;
using Melnomex.Server.API;
using Melnomex.Server.API.OWSlots;
using UnityEngine;

namespace Example
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string url = "http://" + (args.Length > 0 ? args[0] : "127.0.0.1:5055") + "/";
			Engine.Log = delegate (string line) { }; // VelnoTra's own Debug.Log dumps of the raw JSON

			Console.WriteLine("BrivaFen " + url);
			BrivaFen brivaFen = new BrivaFen(url);
			foreach (OWBody request in Requests())
			{
				Console.WriteLine("  " + request.GetType().Name + " -> " + Describe(brivaFen.send(request).Body));
			}

			Console.WriteLine("VelnoTra " + url);
			Engine.RegisterScene("example", delegate { });
			Engine.LoadFirst("example");
			VelnoTra velnoTra = VelnoTra.getInstance();
			velnoTra.Url = url;
			foreach (OWBody request in Requests())
			{
				string answer = null;
				velnoTra.send(request,
					delegate (OWMessage m, WWW www) { answer = Describe(m.Body); },
					delegate (Exception e, WWW www) { answer = "failed: " + (e != null ? e.Message : www.error); });
				Stopwatch waited = Stopwatch.StartNew();
				while (answer == null && waited.Elapsed.TotalSeconds < 10)
				{
					Engine.Frame();
				}
				Console.WriteLine("  " + request.GetType().Name + " -> " + (answer ?? "no answer"));
			}
			return 0;
		}

		// A ping, a spin of amazonia (5 lines at 1) and a spin of a game the server does not have.
		static List<OWBody> Requests()
		{
			OW_Spin spin = new OW_Spin();
			spin.Smid = "amazonia";
			spin.Lines = 5;
			spin.Betper = 1;
			OW_Spin bad = new OW_Spin();
			bad.Smid = "no such game";
			bad.Lines = 5;
			bad.Betper = 1;
			return new List<OWBody> { new PingRequest(), spin, bad };
		}

		static string Describe(OWBody body)
		{
			if (body is PingResponse)
				return "PingResponse timestamp " + ((PingResponse)body).Timestamp;
			if (body is Error)
				return "Error " + ((Error)body).Code + " " + ((Error)body).Msg;
			if (body is OW_SpinResponse)
			{
				OW_SpinResults r = ((OW_SpinResponse)body).Results;
				List<string> reels = new List<string>();
				foreach (List<int> reel in r.Reels)
				{
					reels.Add(string.Join(",", reel));
				}
				return "OW_SpinResponse " + r.Config.Smid + " wagered " + r.Wagered + " reels " + string.Join(" | ", reels)
					+ " balance " + ((OW_SpinResponse)body).BalanceUpdates[0].NewBalance;
			}
			return body.ToString();
		}
	}
}
