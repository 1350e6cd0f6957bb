using System.Text;
using System.Collections.Generic;
using Melnomex.Server.API;

namespace Melnomex.Server.API.OWSlots
{
	// Machine.MachineResponse (class)
	// This response includes machine details as well as npcTiles data
	// Error handling:
	// - If machine is inaccessible OWSession'll contain the gist, check error

	// C->S: MachineRequest, no args, message is basically null
	// In the process of responding, Manager will pass a list of PayLine to MachineResponse object
	// S->C: MachineResponse, wrapped in pusher envelope, as usual
	public class OW_SlotMachineResponse : OWBody
	{
		public const string TYPE = "owslot.machineRes";
		public OW_SlotMachineResponse () : base (TYPE) {}

		/// <summary>
		/// Machine and Tiles are separate: tile definitions are not nested in Machine but sent
		/// alongside it.
		/// </summary>
		public OW_SlotMachine Machine { get; set; }

		public Dictionary<string,OW_SlotTile> Tiles { get; set; }

        public override void ParamString(StringBuilder s)
        {
            s.Append(", Machine=" + Machine);
            // DictionaryToString lists each tile entry.
            s.Append(", Tiles=" + DictionaryToString<string, OW_SlotTile>(Tiles));
        }
	}
}
