/*
 * Requests jackpot status over RTP and hands the returned jackpot list to OnGetJackpotStatus
 * subscribers through the owner's event queue.
 */
using System;
using System.Collections.Generic;
using Melnomex.Client.Core.RTP.Base;
using Melnomex.Server.API;
using Melnomex.Server.API.Jackpot;

namespace Melnomex.RTP
{
    public class JackpotServiceHandler : BaseServiceHandler
    {
        public JackpotServiceHandler() : base("tftsh") { }

        public event Action<List<Jackpot_JackpotDef>> OnGetJackpotStatus;

        /// <summary>
        /// Returning false leaves unsolicited updates unhandled here.
        /// </summary>
        protected override bool ProcessUpdate(RTPMessage msg)
        {
            return false;
        }

        public void GetJackpotStatus()
        {
            Jackpot_GetJackpotStatusReq req = new Jackpot_GetJackpotStatusReq();
            // The reply is routed to HandleGetJackpotStatus.
            this.SendMessage(req, Services.Owp, HandleGetJackpotStatus);
        }

        public void HandleGetJackpotStatus(RTPMessage msg)
        {
            Jackpot_GetJackpotStatusRes res = msg.Body as Jackpot_GetJackpotStatusRes;
            // Nothing is queued without subscribers, and delivery goes through Owner's queue
            // rather than a direct invoke.
            if (OnGetJackpotStatus != null)
                this.Owner.QueueEventCallback(OnGetJackpotStatus, res.Jackpots);
        }
    }
}
