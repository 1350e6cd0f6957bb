/*
 * A data object tagged "sky.mb" pairing two ints, Bet and Level; both default to 0, so ParamString
 * on a fresh instance writes ", Bet=0, Level=0".
 */
namespace Melnomex.Server.API {
    using System.Text;

    public class SKY_MaxBet : Melnomex.Server.API.OWObject {
        public const string TYPE = "sky.mb";

        public SKY_MaxBet() : 
                base("sky.mb") {
        }

        public int Bet {
            get;
            set;
        }

        public int Level {
            get;
            set;
        }

        public override void ParamString(StringBuilder s) {
            s.Append(", Bet=" + this.Bet);
            s.Append(", Level=" + this.Level);
        }
    }
}
