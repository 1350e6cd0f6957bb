/*
 * Summarizes a finished minigame of type "owslots.miniResult". It holds the game name, the outcome
 * id, the multiplier, the string-keyed Winnings, the powerup payouts and the ordered list of
 * OW_MinigameAction steps. OW_SpinResults collects these in its Minigames list. ParamString
 * renders the map with DictionaryToString and both lists with ListToString.
 */
using System.Text;
using System.Collections.Generic;
using Melnomex.Server.API;

namespace Melnomex.Server.API.OWSlots
{
	public class OW_MinigameResult : OWObject
	{
		public const string TYPE = "owslots.miniResult";
		public OW_MinigameResult () : base(TYPE) {}

		public string GameName { get; set; }

		public int OutcomeId { get; set; }

		public int Mult { get; set; }

		public Dictionary<string,int> Winnings { get; set; }

		public List<Powerup_Payout> PowerupWinnings { get; set; }

		public List<OW_MinigameAction> Actions { get; set; }

        public override void ParamString(StringBuilder s)
        {
            s.Append(", GameName=" + GameName);
            s.Append(", OutcomeId=" + OutcomeId);
            s.Append(", Mult=" + Mult);
            s.Append(", Winnings=" + DictionaryToString<string, int>(Winnings));
            s.Append(", PowerupWinnings=" + ListToString(PowerupWinnings));
            s.Append(", Actions=" + ListToString(Actions));
        }
	}
}
