using System.Text;
namespace Melnomex.Server.API
{
	public class OW_TimedFixedBonusGame : OWObject
	{
		public const string TYPE = "ow.timedFixedBonusGame" ;
		public OW_TimedFixedBonusGame() : base(TYPE) { }

		public System.Collections.Generic.Dictionary<string,object> Payout { get; set; }

		public int Next { get; set; } // amount ticks after which this data gets thrown away

		/// <summary>
		/// Example: Timer 10 gives 5 to the intro and 5 to the outcome phase.
		/// </summary>
		public int Timer { get; set; } // used for both intro and outcome phase, each gets half specified amount of time
        
        public override void ParamString(StringBuilder s)
        {
            // Payout is appended through its own ToString.
            s.Append(", Payout=" + Payout);
            s.Append(", Next=" + Next);
            s.Append(", Timer=" + Timer);
        }
	}
}
