using System.Text;

namespace Melnomex.Server.API
{
	// Tournament.Ending
	public class OW_TournamentEnding : OWBody
	{
		public const string TYPE = "tournament.ending";

		/// <summary>
		/// Carries only the tournament Id; no text is sent with it.
		/// </summary>
		public OW_TournamentEnding() : base(TYPE) {}
		// Direction: S->C

		// Sent to all users ending_offset before tournament ends. Prompts client to display a reminder message.

		// Id of the tournament ending
		public string Id { get; set; }

        public override void ParamString(StringBuilder s)
        {
            s.Append(", Id=" + Id);
        }
	}
}
