using System.Text;

namespace Melnomex.Server.API
{
	// Tournament.Starting
	public class OW_TournamentStarting : OWBody
	{
		public const string TYPE = "tournament.starting";

		/// <summary>
		/// Mirrors OW_TournamentEnding: only the tournament Id is sent.
		/// </summary>
		public OW_TournamentStarting() : base(TYPE) {}
		// Direction: S->C

		// Sent to all users start_offset before tournament starts. Prompts client to display a reminder message.


		// Id of the tournament starting
		public string Id { get; set; }

        public override void ParamString(StringBuilder s)
        {
            s.Append(", Id=" + Id);
        }
	}
}
