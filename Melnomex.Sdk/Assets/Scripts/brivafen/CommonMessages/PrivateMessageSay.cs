using System.Text;

namespace Melnomex.Server.API
{
	// PM.Say { Message: String } 
	public class PM_Say : RTPBody
	{
		public const string TYPE = "pm.say";

        public PM_Say() : base(TYPE) { }

		// Who is this message meant for
		public string To { get; set; }

		// Actual message
		public string Msg { get; set; }

		public override void ParamString(StringBuilder s)
        {
            // There is no From field here, unlike PM_Hear; only To and Msg follow the base fields.
            base.ParamString(s);
            s.Append(", To=" + To);
            s.Append(", Msg=" + Msg);
        }
	}
}
