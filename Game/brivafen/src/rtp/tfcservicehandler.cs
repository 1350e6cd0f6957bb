/*
 * Sends game events to a server service as request messages whose P dictionary holds key/value
 * parameters, each paired with a response callback. Two of the three callbacks ignore the reply.
 * The double-or-nothing callback stores the returned bonusGameResult in a static field of the
 * Server class. The base class gets the name 'tfcsh', and ProcessUpdate declines every pushed
 * update by returning false.
 */
using System;
using System.Collections.Generic;

using Melnomex.Server.API.Sky;
using Melnomex.Server.API;

using Melnomex.Client.Core.RTP.Base;

namespace Melnomex.RTP
{
	public class TFCServiceHandler : BaseServiceHandler
	{
		public TFCServiceHandler():base("tfcsh")
		{
		}

		protected
		override
		bool ProcessUpdate(RTPMessage msg)
		{
			return false;
		}
		public
		void SendBigWinEvent()
		{
			Sky_tfClientReq req = new Sky_tfClientReq();
			req.P = new Dictionary<string, object>();
			req.P.Add("fn",  "bigwin");

			SendMessage(req, Services.Owp,
				new MessageHandler(HandleSendBigWinEvent));
		}
		
		private void HandleSendBigWinEvent(RTPMessage msg)
		{
		}
		
		public
		void SendHiddenObjectResult(int aGameId, int aFound)
		{
			Sky_tfClientReq req = new Sky_tfClientReq();
			req.P = new Dictionary<string, object>();
			req.P.Add("fn",  "minigame");
			req.P.Add("bonusGame",  3);
			req.P.Add("bonusGameId",  aGameId);
			req.P.Add("bonusGameResult",  aFound);
			req.P.Add("gameId",  "sky");
			req.P.Add("smid",  DGame.mGameID);

			SendMessage(req, Services.Owp,
				new MessageHandler(HandleSendHiddenObjectResult));
		}
		
		private void HandleSendHiddenObjectResult(RTPMessage msg)
		{
		}

		public
		void SendDoubleOrNothing(int aGameId, int aBase)
		{
			Sky_tfClientReq req = new Sky_tfClientReq();
			req.P = new Dictionary<string, object>();
			req.P.Add("fn",  "minigame");
			req.P.Add("bonusGame",  6);
			req.P.Add("bonusGameId",  aGameId);
			// The base value is reduced to a flag: any positive aBase sends 1, and zero or
			// negative sends 0.
			if (aBase > 0)
				req.P.Add("bonusGameResult", 1);
			else
				req.P.Add("bonusGameResult", 0);
			req.P.Add("gameId",  "sky");
			req.P.Add("smid",  DGame.mGameID);

			UnityEngine.Debug.Log("> > > SendDoubleOrNothing sent:"+aGameId + "        "+ aBase);
			SendMessage(req, Services.Owp,
				new MessageHandler(HandleSendDoubleOrNothing));
		}
		
		private void HandleSendDoubleOrNothing(RTPMessage msg)
		{
			Sky_tfClientRes res = msg.Body as Sky_tfClientRes;
			UnityEngine.Debug.Log("> > > HandleSendDoubleOrNothing:" + msg);
			// Takes the first bonusGameResult entry and parses its string form as an int, and
			// int.Parse throws if it is not numeric. If the key is absent, the stored value stays
			// unchanged.
			foreach (KeyValuePair<String, Object> pair in res.Results)
			{
				UnityEngine.Debug.Log("> > > Result:"+pair.Key+"    "+pair.Value);
				if (pair.Key == "bonusGameResult")
				{
					global::Server.mOuterResponse = int.Parse(pair.Value.ToString());
					break;
				}
			}

		}
	}
}
