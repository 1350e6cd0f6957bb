/*
 * Describes one reel symbol of type "owslot.tile"; OW_SlotMachineResponse delivers these in a
 * string-keyed Tiles map. The nullable IsWild, IsBonus and IsScatter flags and BonusCount stay
 * null when not sent. Props holds arbitrary extra settings.
 */
using System.Text;
using System.Collections.Generic;

namespace Melnomex.Server.API.OWSlots
{
	// Machine.Tile (class)
	public class OW_SlotTile : OWObject
	{
		public const string TYPE = "owslot.tile";
		public OW_SlotTile () : base (TYPE) {}

		public string Id { get; set; }
		public string Aid { get; set; } // animation index (2D) – 3D fetches animated model
        public bool? IsWild { get; set; }
        public bool? IsBonus { get; set; }
        public bool? IsScatter { get; set; }
        
        public int? BonusCount { get; set; } // 'X' component in [X,X,X] <- bonus
        public Dictionary<string,object> Props { get; set; }

        public override void ParamString(StringBuilder s)
        {
            s.Append(", Id=" + Id);
            s.Append(", Aid=" + Aid);
            s.Append(", IsWild=" + IsWild);
            s.Append(", IsBonus=" + IsBonus);
            s.Append(", IsScatter=" + IsScatter);
            s.Append(", BonusCount=" + BonusCount);
            // Props is appended through the dictionary's own ToString, so the log shows its type
            // name rather than its entries, and a null Props shows as empty.
            s.Append(", Props=" + Props);
        }
	}
}
