using System.Text;
using System.Collections.Generic;

namespace Melnomex.Server.API.OWSlots
{
	// Slot.Machine (class)
	public class OW_SlotMachine : OWObject
	{
		public const string TYPE = "owslot.machine";
		public OW_SlotMachine () : base (TYPE) {}

		public string Id { get; set; }
		public string Gid { get; set; }
		public string Name { get; set; }
		public string MachineType { get; set; }
		public string Logic { get; set; }
		/// <summary>
		/// Rows is an int, so an unset value prints 0.
		/// </summary>
		public int Rows { get; set; }
		public int MinLevel { get; set; } // client can't see this machine if its level is lower than this
		public int XpPayoutPlaying { get; set; }
		public int XpPayoutWinning { get; set; }
		/// <summary>
		/// Tiles stays a List&lt;object&gt; of raw entries, while OW_SlotMachineResponse.Tiles
		/// carries OW_SlotTile objects keyed by string.
		/// </summary>
		public List<object> Tiles { get; set; } // npcTiles used by this machine, each has [item,npcItem,npcX,npcY]
		public List<OW_PayLine> Paylines { get; set; } // npcPaylines in possibly modified form, each has [payline,minLevel]
		public List<OW_Outcome> Outcomes { get; set; } // describes all possible outcomes for this machine, each has [id,desc,tile?,times?]
		/// <summary>
		/// Props is appended through its own ToString, unlike the list fields, which go through
		/// ListToString.
		/// </summary>
		public Dictionary<string,object> Props { get; set; }

        public override void ParamString(StringBuilder s)
        {
            s.Append(", Id=" + Id);
            s.Append(", Gid=" + Gid);
            s.Append(", Name=" + Name);
            s.Append(", MachineType=" + MachineType);
            s.Append(", Logic=" + Logic);
            s.Append(", Rows=" + Rows);
            s.Append(", MinLevel=" + MinLevel);
            s.Append(", XpPayoutPlaying=" + XpPayoutPlaying);
            s.Append(", XpPayoutWinning=" + XpPayoutWinning);
            s.Append(", Tiles=" + ListToString(Tiles));
            s.Append(", Paylines=" + ListToString(Paylines));
            s.Append(", Outcomes=" + ListToString(Outcomes));
            s.Append(", Props=" + Props);
        }
	}
}
