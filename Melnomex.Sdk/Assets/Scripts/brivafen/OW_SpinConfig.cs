/*
 * Spin settings of type "owslot.spinConfig", returned in OW_SpinResults.Config as the normalized
 * spin config. It repeats the OW_Spin request's machine id, lines, bet per line, free and auto
 * flags, powerups and debug flag, and adds the player's Uid. Unset nullable flags log as empty,
 * e.g. ", IsFree=, IsAuto=True".
 */
using System.Text;
using System.Collections.Generic;

namespace Melnomex.Server.API.OWSlots
{
	public class OW_SpinConfig : OWObject
	{
		public const string TYPE = "owslot.spinConfig";
		public OW_SpinConfig () : base (TYPE) {}

		public string Smid { get; set; }
		public string Uid { get; set; }
		public int Lines { get; set; }
		public int Betper { get; set; }
        public bool? IsFree { get; set; }
        public bool? IsAuto { get; set; }
        public List<object> Pups { get; set; } // array of strings
        public bool? Debug { get; set; }

        public override void ParamString(StringBuilder s)
        {
            s.Append(", Smid=" + Smid);
            s.Append(", Uid=" + Uid);
            s.Append(", Lines=" + Lines);
            s.Append(", Betper=" + Betper);
            s.Append(", IsFree=" + IsFree);
            s.Append(", IsAuto=" + IsAuto);
            s.Append(", Pups=" + ListToString(Pups));
            s.Append(", Debug=" + Debug);
        }
	}
}
