/*
 * A message body of type "sky.tfClientRes" that extends User_BalanceUpdatedBase with a Results
 * dictionary, a Valid string and two nullable longs, BonusGameRound and BonusGameResult.
 */
namespace Melnomex.Server.API.Sky {

    using System;
    using System.Collections.Generic;
    using System.Text;
    using Melnomex.Server.API;

    public class Sky_tfClientRes : Melnomex.Server.API.User_BalanceUpdatedBase {
        public const string TYPE = "sky.tfClientRes";

        public Sky_tfClientRes() : 
                base("sky.tfClientRes") {
        }

        public Dictionary<string, object> Results {
            get;
            set;
        }

        public string Valid {
            get;
            set;
        }

        public Nullable<long> BonusGameRound {
            get;
            set;
        }

        public Nullable<long> BonusGameResult {
            get;
            set;
        }

        /// <summary>
        /// The base class's fields are written first and this class's four come after; with
        /// BonusGameRound 3 and BonusGameResult null, the tail reads ", BonusGameRound=3,
        /// BonusGameResult=".
        /// </summary>
        public override void ParamString(StringBuilder s) {
            base.ParamString(s);
            s.Append(", Results=" + this.Results);
            s.Append(", Valid=" + this.Valid);
            s.Append(", BonusGameRound=" + this.BonusGameRound);
            s.Append(", BonusGameResult=" + this.BonusGameResult);
        }
    }
}
