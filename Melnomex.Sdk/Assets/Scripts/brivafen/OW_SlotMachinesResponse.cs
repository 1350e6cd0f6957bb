using System.Collections.Generic;
using System.Text;

namespace Melnomex.Server.API.OWSlots
{
	// MachineSummaryResponse (class)
	// Error handling:
	// - If machine is inaccessible OWSession'll contain the gist, check error

	// S->C: DataSet, wrapped in pusher envelope, as usual
	public class OW_SlotMachinesResponse : OWBody
	{
		public const string TYPE = "owslot.machinesRes";
		public OW_SlotMachinesResponse () : base (TYPE) {}

		/// <summary>
		/// Carries only summaries; the full machine comes from OW_SlotMachineResponse.
		/// </summary>
		public List<OW_SlotMachineSummary> Machines { get; set; }

        public override void ParamString(StringBuilder s)
        {
            s.Append(", Machines=" + ListToString(Machines));
        }
	}
}
