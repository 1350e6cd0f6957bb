/*
 * Carries one minigame step of type "owslots.miniAction": an Action string, an integer Mult and a
 * string-keyed Winnings map. OW_MinigameResult holds these steps in its Actions list. ParamString
 * formats the map through the inherited DictionaryToString helper.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Melnomex.Server.API;

namespace Melnomex.Server.API.OWSlots
{
	public class OW_MinigameAction : OWObject
	{
		public const string TYPE = "owslots.miniAction";
		public OW_MinigameAction () : base(TYPE) {}

		public string Action { get; set; }

		public int Mult { get; set; }

		public Dictionary<string,int> Winnings { get; set; }

        public override void ParamString(StringBuilder s)
        {
            s.Append(", Action=" + Action);
            s.Append(", Mult=" + Mult);
            s.Append(", Winnings=" + DictionaryToString<string, int>(Winnings));
        }
	}
}
