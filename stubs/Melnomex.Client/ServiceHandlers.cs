// Stand-in for the casino wrapper host: its RTP service handlers for slots, bank, store and analytics.
using System;
using System.Collections.Generic;
using Melnomex.API;
using Melnomex.Client.Core.RTP.Base;
using Melnomex.RTP;
using Melnomex.Server.API;
using Melnomex.Server.API.OWSlots;
using Melnomex.Server.API.Powerup;

namespace Melnomex.Client.Core.RTP.ServiceHandlers
{
	public class SlotServiceHandler : BaseServiceHandler
	{
		public SlotServiceHandler() : base("slotsh") { }

		public event Action<Dictionary<int, string>, bool, Error, OW_InitRes> OnSlotInit;
		public event Action<Powerup_ActivePowerup, int> OnPowerUpActivated;
		public event Action<bool, Error, OW_SpinResponse> OnSlotSpin;
		public event Action<bool, Error, OW_SlotMachineResponse> OnGetMachineDef;

		protected override bool ProcessUpdate(RTPMessage msg) { return false; }

		public void SendInit()
		{
			SendMessage(new OW_Init(), Services.Owp, HandleInit);
		}

		public void Spin(bool aFree, string aGameId, int aLines, int aBet, List<object> aPups, bool aAuto, List<List<int>> aForced)
		{
			OW_Spin req = new OW_Spin();
			req.IsFree = aFree;
			req.Smid = aGameId;
			req.Lines = aLines;
			req.Betper = aBet;
			req.Pups = aPups;
			req.IsAuto = aAuto;
			req.Forced = aForced;
			SendMessage(req, Services.Owp, HandleSpin);
		}

		public void ActivatePowerup(string aPid)
		{
			Powerup_ActivateReq req = new Powerup_ActivateReq();
			req.Pid = aPid;
			SendMessage(req, Services.Owp, HandleActivatePowerup);
		}

		private void HandleInit(RTPMessage msg)
		{
			OW_InitRes res = msg.Body as OW_InitRes;
			Dictionary<int, string> bets = new Dictionary<int, string>();
			if (res != null && res.ValidBets != null) {
				for (int i = 0; i < res.ValidBets.Count; ++i) {
					bets[i] = res.ValidBets[i].ToString();
				}
			}
			if (OnSlotInit != null) {
				OnSlotInit(bets, res != null, msg.Body as Error, res);
			}
		}

		private void HandleSpin(RTPMessage msg)
		{
			OW_SpinResponse res = msg.Body as OW_SpinResponse;
			if (OnSlotSpin != null) {
				OnSlotSpin(res != null, msg.Body as Error, res);
			}
		}

		private void HandleActivatePowerup(RTPMessage msg)
		{
			Powerup_ActivatedRes res = msg.Body as Powerup_ActivatedRes;
			if (res == null) {
				UnityEngine.Debug.Log("Powerup not activated: " + msg.Body);
			} else if (OnPowerUpActivated != null) {
				OnPowerUpActivated(res.Powerup, (int)res.Now);
			}
		}
	}

	public class BankServiceHandler : BaseServiceHandler
	{
		public BankServiceHandler() : base("banksh") { }

		public event Action<long, long, string> OnCurrencyUpdated;

		// Balance updates of every message reach the BankManager, which calls RaiseCurrencyUpdated.
		protected override bool ProcessUpdate(RTPMessage msg) { return msg.Body is User_BalanceUpdated; }

		internal void RaiseCurrencyUpdated(BalanceUpdate u)
		{
			if (OnCurrencyUpdated != null) {
				OnCurrencyUpdated(u.NewBalance, u.Amt, u.Currency);
			}
		}
	}

	public class SKUServiceHandler : BaseServiceHandler
	{
		public SKUServiceHandler() : base("skush") { }

		public event Action<bool, Error, Powerup_Paused> OnPowerUpPaused;
		public event Action<bool, Error, Powerup_Resumed> OnPowerUpResumed;

		protected override bool ProcessUpdate(RTPMessage msg)
		{
			if (msg.Body is Powerup_Paused) {
				if (OnPowerUpPaused != null) {
					OnPowerUpPaused(true, null, (Powerup_Paused)msg.Body);
				}
				return true;
			}
			if (msg.Body is Powerup_Resumed) {
				if (OnPowerUpResumed != null) {
					OnPowerUpResumed(true, null, (Powerup_Resumed)msg.Body);
				}
				return true;
			}
			return false;
		}
	}

	public class AnalyticsServiceHandler : BaseServiceHandler
	{
		public AnalyticsServiceHandler() : base("analyticssh") { }

		protected override bool ProcessUpdate(RTPMessage msg) { return false; }

		// The stand-in keeps no analytics: the event is logged.
		public void PostClientEvent(CLIENT_EVENT aEvent, string aName)
		{
			UnityEngine.Debug.Log("Analytics: " + aEvent + " " + aName);
		}
	}
}
