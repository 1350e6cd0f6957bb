// Stand-in for the maker's game server: the answers, from the request alone. It keeps one player (balance,
// tutorial progress); a spin shows the reels the request forces, else reels drawn at random for the game,
// and costs lines x bet. It computes no paytable: no line wins, no free spins, no bonus.
using System;
using System.Collections.Generic;
using Melnomex.Server.API;
using Melnomex.Server.API.Jackpot;
using Melnomex.Server.API.OWSlots;
using Melnomex.Server.API.Sky;
using Melnomex.Server.Codecs.OWSlots;
using Melnomex.Server.Util;

namespace GameServer
{
	public class Answers
	{
		// Error codes of the SDK's tables (temp/api/OwpError.cs).
		public const int UNKNOWN_OPERATION = 2004;
		public const int INVALID_FIELD_VALUE = 2019;
		public const int INSUFFICIENT_BALANCE = 2024;
		public const int INVALID_JSON = 1009;

		// The scene names the game spins for; dragon has 6 reels of 4 rows, the others 5 of 3.
		public static readonly string[] GAMES = { "amazonia", "cats", "neon", "treasure", "pastryking", "coctail", "garden", "easter", "dragon", "irish", "hansel", "spa" };
		private const int SYMBOLS = 9; // 0..7 plain symbols and 8 = wild: present in every game's symbol set
		private const int STOPS = 40;  // reel strip length

		// The game's own default bet and line tables by level (UserData.SetDefaultValue).
		private static readonly int[,] MAX_BETS = { { 1, 1 }, { 2, 3 }, { 3, 13 }, { 5, 25 }, { 6, 50 }, { 7, 100 } };
		private static readonly int[,] MAX_LINES = { { 1, 5 }, { 2, 6 }, { 3, 7 }, { 5, 9 }, { 6, 40 } };
		private static readonly int[] VALID_BETS = { 1, 2, 3, 5, 10, 13, 20, 25, 50, 100 };

		private readonly object mLock = new object();
		private readonly Random mRandom = new Random();
		private readonly Dictionary<string, object> mTutorial = new Dictionary<string, object>();
		private long mJackpot = 250000;

		public long Balance = 950000;

		// The server's console: one line per answer that changes something.
		public Action<string> Log = delegate (string line) { Console.WriteLine("[server] " + line); };

		// The SDK's factory; its spin results encoder stops at the reels (client SDK), so the server's adds them.
		public static CodecFactory MakeFactory()
		{
			CodecFactory f = new CodecFactory();
			f.Log = delegate (string msg) { };
			f.register(new SpinResultsCodec());
			return f;
		}

		public static Error MakeError(int aCode, string aMsg)
		{
			Error e = new Error();
			e.Type = "error";
			e.Code = aCode;
			e.Msg = aMsg;
			e.Props = new Dictionary<string, object>();
			return e;
		}

		// The reply to one request; pushes (sent before the reply) go to `pushes` when the transport has them.
		public OWBody Answer(OWBody req, List<OWBody> pushes)
		{
			lock (mLock) {
				if (req is PingRequest) {
					PingResponse res = new PingResponse();
					res.Timestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
					return res;
				}
				if (req is OW_Init) {
					if (pushes != null) {
						User_BalanceUpdated balance = new User_BalanceUpdated();
						balance.BalanceUpdates = new List<BalanceUpdate> { Update(0) };
						pushes.Add(balance);
					}
					return Init();
				}
				if (req is OW_Spin) {
					return Spin((OW_Spin)req);
				}
				if (req is Jackpot_GetJackpotStatusReq) {
					Jackpot_GetJackpotStatusRes res = new Jackpot_GetJackpotStatusRes();
					res.Jackpots = new List<Jackpot_JackpotDef>();
					foreach (string g in GAMES) {
						Jackpot_JackpotDef def = new Jackpot_JackpotDef();
						def.Smid = g;
						def.Amount = mJackpot.ToString();
						def.Percent = "1";
						def.LastUpdated = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
						res.Jackpots.Add(def);
					}
					return res;
				}
				if (req is Sky_tfClientReq) {
					return TfClient((Sky_tfClientReq)req);
				}
				if (req is Sky_saveTutorialProgressReq) {
					Sky_saveTutorialProgressReq save = (Sky_saveTutorialProgressReq)req;
					if (save.P != null) {
						foreach (KeyValuePair<string, object> p in save.P) {
							mTutorial[p.Key] = p.Value;
						}
					}
					Sky_saveTutorialProgressRes res = new Sky_saveTutorialProgressRes();
					res.Results = new Dictionary<string, object> { { "p", new Dictionary<string, object>(mTutorial) } };
					return res;
				}
				return MakeError(UNKNOWN_OPERATION, "unsupported: " + (req == null ? "null" : req.GetType().Name));
			}
		}

		private OW_InitRes Init()
		{
			OW_InitRes res = new OW_InitRes();
			res.Prefs = new Dictionary<string, object>();
			res.Pups = new List<Powerup_ActivePowerup>();
			res.Now = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			res.ValidBets = new List<object>();
			foreach (int b in VALID_BETS) {
				res.ValidBets.Add(b);
			}
			res.MaxBets = new List<SKY_MaxBet>();
			for (int i = 0; i < MAX_BETS.GetLength(0); ++i) {
				SKY_MaxBet mb = new SKY_MaxBet();
				mb.Level = MAX_BETS[i, 0];
				mb.Bet = MAX_BETS[i, 1];
				res.MaxBets.Add(mb);
			}
			res.MaxLines = new List<SKY_MaxLine>();
			for (int i = 0; i < MAX_LINES.GetLength(0); ++i) {
				SKY_MaxLine ml = new SKY_MaxLine();
				ml.Level = MAX_LINES[i, 0];
				ml.Line = MAX_LINES[i, 1];
				res.MaxLines.Add(ml);
			}
			res.PowerupsDefinition = new List<Powerup_PowerupDef>();
			return res;
		}

		private OWBody Spin(OW_Spin req)
		{
			if (Array.IndexOf(GAMES, req.Smid) < 0) {
				return MakeError(INVALID_FIELD_VALUE, "spin.smid");
			}
			bool free = req.IsFree == true;
			long stake = free ? 0 : (long)req.Lines * req.Betper;
			if (req.Lines <= 0 || req.Betper <= 0) {
				return MakeError(INVALID_FIELD_VALUE, "spin.lines/betper");
			}
			if (stake > Balance) {
				return MakeError(INSUFFICIENT_BALANCE, "balance");
			}
			Balance -= stake;
			mJackpot += stake / 100;
			Log("spin " + req.Smid + " lines " + req.Lines + " bet " + req.Betper + (free ? " free" : "") + (req.Forced != null ? " forced" : "") + ": balance " + Balance);

			int reels = req.Smid == "dragon" ? 6 : 5;
			int rows = req.Smid == "dragon" ? 4 : 3;
			OW_SpinResults results = new OW_SpinResults();
			results.Config = new OW_SpinConfig();
			results.Config.Smid = req.Smid;
			results.Config.Uid = "player";
			results.Config.Lines = req.Lines;
			results.Config.Betper = req.Betper;
			results.Config.IsFree = free;
			results.Config.IsAuto = req.IsAuto;
			results.Config.Pups = req.Pups;
			results.Wagered = (int)stake;
			results.Stops = new List<object>();
			results.Reels = req.Forced;
			if (results.Reels == null) {
				results.Reels = new List<List<int>>();
				for (int r = 0; r < reels; ++r) {
					List<int> column = new List<int>();
					for (int row = 0; row < rows; ++row) {
						column.Add(mRandom.Next(SYMBOLS));
					}
					results.Reels.Add(column);
				}
			}
			for (int r = 0; r < reels; ++r) {
				results.Stops.Add(mRandom.Next(STOPS));
			}
			results.Winnings = new Dictionary<string, int>();
			results.PowerupWinnings = new List<Powerup_Payout>();
			results.Paylines = new List<OW_Outcome>();
			results.Fieldhits = new List<OW_Outcome>();
			results.Jackpot = new Dictionary<string, object> { { "currentJackpot", mJackpot } };
			results.WinClass = 0;

			OW_SpinResponse res = new OW_SpinResponse();
			res.Results = results;
			res.BalanceUpdates = new List<BalanceUpdate> { Update(-stake) };
			return res;
		}

		private Sky_tfClientRes TfClient(Sky_tfClientReq req)
		{
			Sky_tfClientRes res = new Sky_tfClientRes();
			res.BalanceUpdates = new List<BalanceUpdate>();
			res.Valid = "true";
			res.Results = req.P != null ? new Dictionary<string, object>(req.P) : new Dictionary<string, object>();
			object game;
			object pick;
			// Double or nothing (bonusGame 6): a picked chest wins (1) or loses (0) by a coin toss.
			if (res.Results.TryGetValue("bonusGame", out game) && Convert.ToInt32(game) == 6
				&& res.Results.TryGetValue("bonusGameResult", out pick) && Convert.ToInt32(pick) > 0) {
				res.Results["bonusGameResult"] = mRandom.Next(2);
			}
			return res;
		}

		private BalanceUpdate Update(long aAmt)
		{
			BalanceUpdate u = new BalanceUpdate();
			u.Currency = "coin";
			u.Amt = aAmt;
			u.NewBalance = Balance;
			return u;
		}
	}

	// The SDK's OW_SpinResults encoder, finished with the reels and win class its decoder reads.
	public class SpinResultsCodec : OW_SpinResultsCodec
	{
		public override void encode(object obj, JsonObject json)
		{
			try {
				base.encode(obj, json);
			} catch (NotImplementedException) {
				// the SDK's encoder stops here, after every other field
			}
			OW_SpinResults me = (OW_SpinResults)obj;
			json.put(REELS, me.Reels);
			json.putInt(WIN_CLASS, me.WinClass);
		}
	}
}
