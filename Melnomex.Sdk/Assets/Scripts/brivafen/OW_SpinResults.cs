using System.Text;
using System.Collections.Generic;

namespace Melnomex.Server.API.OWSlots
{
	// Slot.SpinResults (class)
	public class OW_SpinResults : OWObject
	{
		// initiator=Server, target=Spin.requester

		public const string TYPE = "owslot.results";
		public OW_SpinResults () : base (TYPE) {}

		/// <summary>
		/// Config echoes the spin as an OW_SpinConfig, which has Uid and lacks Forced compared with
		/// OW_Spin.
		/// </summary>
		public OW_SpinConfig Config { get; set; } // normalized spin config

		// Contents now varies depending on the debug state of the machine, don't even look at it, not going to be in production build
		public List<object> Debug { get; set; }

		public int Wagered { get; set; } // for tournament purposes

		public List<object> Stops { get; set; }
		public Dictionary<string,int> Winnings { get; set; } // currency => respective sum, generally users won't have multiple winnings at once, but we need some backend calculations
		public List<Powerup_Payout> PowerupWinnings { get; set; }

		/// <summary>
		/// Paylines and Fieldhits share the OW_Outcome type, so code that reads one can read the
		/// other.
		/// </summary>
		public List<OW_Outcome> Paylines { get; set; }
		public List<OW_Outcome> Fieldhits { get; set; }
		public List<OW_MinigameResult> Minigames { get; set; }

		/// <summary>
		/// Jackpot is an untyped dictionary here, separate from the OW_Jackpot message.
		/// </summary>
		public Dictionary<string,object> Jackpot { get; set; }
		/// <summary>
		/// FreeSpins is a typed object, while FreeSpinExtra stays a loose dictionary.
		/// </summary>
		public OW_FreeSpins FreeSpins { get; set; }
        public Dictionary<string,object> FreeSpinExtra { get; set; }

		// new in 2D
		public List<List<int>> Reels { get; set; } // pay line spins, i.e. [[0,0,0],[1,1,1],[2,2,2],[3,3,3],[4,4,4]]
		/// <summary>
		/// Non-nullable, so an omitted value reads as 0, the losing class.
		/// </summary>
		public int WinClass { get; set; } // 0 = LOSING, 1 = REGULAR, 2 = BIG, 3 = MEGA, etc.

        public override void ParamString(StringBuilder s)
        {
            s.Append(", Config=" + Config);
            s.Append(", Debug=" + ListToString(Debug));
            s.Append(", Wagered=" + Wagered);
            s.Append(", Stops=" + ListToString(Stops));
            s.Append(", Winnings=" + DictionaryToString<string, int>(Winnings));
            s.Append(", PowerupWinnings=" + ListToString(PowerupWinnings));
            s.Append(", Paylines=" + ListToString(Paylines));
            s.Append(", Fieldhits=" + ListToString(Fieldhits));
            s.Append(", Minigames=" + ListToString(Minigames));
            s.Append(", Jackpot=" + Jackpot);
            s.Append(", FreeSpins=" + FreeSpins);
            s.Append(", FreeSpinExtra=" + FreeSpinExtra);
            s.Append(", Reels=" + (Reels != null ? Reels.ToString() : "null"));
            s.Append(", WinClass=" + WinClass);
        }
	}
}
