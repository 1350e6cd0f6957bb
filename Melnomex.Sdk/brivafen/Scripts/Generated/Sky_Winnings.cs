/*
 * A data object tagged "sky.winnings" holding two nullable ints, Weekly and AllTime; with Weekly
 * 150 and AllTime null, ParamString writes ", Weekly=150, AllTime=", because a null nullable
 * concatenates as empty text.
 */
namespace Melnomex.Server.API {
    using System;
    using System.Text;

    public class Sky_Winnings : Melnomex.Server.API.OWObject {
        public const string TYPE = "sky.winnings";

        public Sky_Winnings() : 
                base("sky.winnings") {
        }

        public Nullable<int> Weekly {
            get;
            set;
        }

        public Nullable<int> AllTime {
            get;
            set;
        }

        public override void ParamString(StringBuilder s) {
            s.Append(", Weekly=" + this.Weekly);
            s.Append(", AllTime=" + this.AllTime);
        }
    }
}
