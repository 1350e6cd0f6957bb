/*
 * Sends tutorial progress to the server through the RTP service layer and hands the reply to
 * TutorialManagerPrinotor. InitTutorialState sends every tutorial ID with the value -1, and
 * SaveTutorialState sends a copy of the given values. Both replies go to HandleSaveTutorialState,
 * which applies the reply's "p" dictionary.
 */
using System.Collections.Generic;
using Melnomex.Client.Core.RTP;
using Melnomex.Client.Core.RTP.Base;
using Melnomex.Server.API;
using Melnomex.Server.API.Sky;

namespace Melnomex.RTP
{
	public class TutorialServiceHandler : BaseServiceHandler
	{
		public TutorialServiceHandler()
						: base("tftsh")
		{
		}

		override protected bool ProcessUpdate(RTPMessage msg)
		{
			return false; //The msg is still sent to the MsgHandler handler, if the handler function returns true, othewise subscribed updates are not delevered (unless the subscription is resent!).
		}

		public void InitTutorialState()
		{
			Sky_saveTutorialProgressReq bReq = new Sky_saveTutorialProgressReq();
			bReq.M = "";
			bReq.T = "";
			bReq.P = new Dictionary<string, object>();
			
			// Each ID listed in TutorialManagerPrinotor.TutorialID is sent with -1.
			for (int i = 0; i < TutorialManagerPrinotor.TutorialID.Count; ++i)
			{
				bReq.P.Add(TutorialManagerPrinotor.TutorialID[i], (int)-1);
			}	
			
			base.SendMessage(bReq, Services.Owp, HandleSaveTutorialState);
		}		
		
		public void SaveTutorialState(Dictionary<string, object> aValues)
		{
			Sky_saveTutorialProgressReq bReq = new Sky_saveTutorialProgressReq();
			bReq.M = "";
			bReq.T = "";
			// Copying the dictionary keeps later changes to the caller's dictionary out of the
			// request.
			bReq.P = new Dictionary<string, object>(aValues);
			
			base.SendMessage(bReq, Services.Owp, HandleSaveTutorialState);
		}

		private void HandleSaveTutorialState(RTPMessage msg)
		{
			Sky_saveTutorialProgressRes bMsg = (msg.Body as Sky_saveTutorialProgressRes);

			// When the "p" entry is not a Dictionary<string, object>, "as" yields null and nothing
			// is applied.
			Dictionary<string,object> res = bMsg.Results["p"] as Dictionary<string, object>;

			if(res != null)
			{
				TutorialManagerPrinotor.SetValues(res);
			}			
		}
	}
}
