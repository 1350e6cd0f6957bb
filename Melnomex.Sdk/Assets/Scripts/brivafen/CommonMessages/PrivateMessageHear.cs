using System.Text;

namespace Melnomex.Server.API
{
	// PM.Hear { Payload: { From: User, To: User, Message: String } }
	public class PM_Hear : RTPBody
	{
		public const string TYPE = "pm.hear";

        public PM_Hear() : base(TYPE) { }

		// Who does this message come from
		public string From { get; set; }

		// Who is this message meant for
		public string To { get; set; }

		// Actual message
		public string Msg { get; set; }

        public override void ParamString(StringBuilder s)
        {
            // Base fields come first, then From, To and Msg in that order.
            base.ParamString(s);
            s.Append(", From=" + From);
            s.Append(", To=" + To);
            s.Append(", Msg=" + Msg);
        }
	}
}
