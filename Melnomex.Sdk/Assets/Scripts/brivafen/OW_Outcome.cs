using System.Text;
using System.Collections.Generic;
using Melnomex.Server.API;

namespace Melnomex.Server.API.OWSlots
{
	// Machine.Outcome (class)
	public class OW_Outcome : OWObject
	{
		public const string TYPE = "owslot.outcome";
		public OW_Outcome () : base (TYPE) {}

		public int Id { get; set; }
		public string Desc { get; set; }
		/// <summary>
		/// Tile, Times and Line are nullable, so each can be absent; per the note below, Line is
		/// absent for scatters.
		/// </summary>
		public int? Tile { get; set; }
		public int? Times { get; set; } // for scatters, describes number of tiles

        public Dictionary<string,int> Payout { get; set; } // currency->amount map
        public List<Powerup_Payout> PowerupPayout { get; set; } // powerups won

        public int? Line { get; set; } // id of payline this win was on, not applicable for Scatters (they are not paylines)

        /// <summary>
        /// Nullable flags, so absent is distinct from false.
        /// </summary>
        public bool? IsJackpot { get; set; }
        public bool? IsReverse { get; set; } // this is flipped on client - treat true as false and visa versa

        public override void ParamString(StringBuilder s)
        {
            s.Append(", Id=" + Id);
            s.Append(", Desc=" + Desc);
            s.Append(", Tile=" + Tile);
            s.Append(", Times=" + Times);
            s.Append(", Payout=" + DictionaryToString<string, int>(Payout));
            s.Append(", PowerupPayout=" + ListToString(PowerupPayout));
            s.Append(", Line=" + Line);
            s.Append(", IsJackpot=" + IsJackpot);
            s.Append(", IsReverse=" + IsReverse);
        }
	}
}
