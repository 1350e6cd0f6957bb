using System.Text;

namespace Melnomex.Server.API.OWSlots
{
	// Slot.SpinResponse (class)

	// Server responds with spin results, replaced OW_SpinResult
	public class OW_SpinResponse : User_BalanceUpdatedBase
	{
		// initiator=Server, target=Spin.requester
		public const string TYPE = "owslot.spinRes";
		public OW_SpinResponse () : base (TYPE) {}

		public OW_SpinResults Results { get; set; }

        public override void ParamString(StringBuilder s)
        {
            // Whatever User_BalanceUpdatedBase appends comes before Results.
            base.ParamString(s);
            s.Append(", Results=" + Results);
        }
	}
}
