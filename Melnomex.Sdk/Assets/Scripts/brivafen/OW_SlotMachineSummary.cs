using System.Text;

namespace Melnomex.Server.API.OWSlots
{
	// MachineSummary (class)
	public class OW_SlotMachineSummary : OWObject
	{
		/// <summary>
		/// Differs from OW_SlotMachine.TYPE only by the trailing underscore; the two must stay
		/// distinct.
		/// </summary>
		public const string TYPE = "owslot.machine_";
		public OW_SlotMachineSummary () : base (TYPE) {}

		public string Id { get; set; }

		public string Name { get; set; }

		public int MinLevel { get; set; } // client can't see this machine if its level is lower than this

		/// <summary>
		/// MinBet is an int, so an unset value prints 0.
		/// </summary>
		public int MinBet { get; set; }

        public override void ParamString(StringBuilder s)
        {
            s.Append(", Id=" + Id);
            s.Append(", Name=" + Name);
            s.Append(", MinLevel=" + MinLevel);
            s.Append(", MinBet=" + MinBet);
        }
	}
}
