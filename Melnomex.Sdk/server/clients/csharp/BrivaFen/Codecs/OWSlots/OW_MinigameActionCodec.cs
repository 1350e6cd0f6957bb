using Melnomex.Server.Util;
using Melnomex.Server.API;
using Melnomex.Server.API.OWSlots;
using System;

namespace Melnomex.Server.Codecs.OWSlots
{
    public class OW_MinigameActionCodec : CodecSupport
    {
        public static readonly String ACTION = "action";
        public static readonly String MULT = "mult";
        public static readonly String WINNINGS = "winnings";

        /// <summary>
        /// The name prefix is "owslots." with an s, unlike the "owslot." slot codecs; keep the
        /// exact string.
        /// </summary>
        public OW_MinigameActionCodec() : base("owslots.miniAction", typeof(OW_MinigameAction)) { }

        public override void decode(JsonObject json, Object obj) {
            OW_MinigameAction t = (OW_MinigameAction)obj;
            t.Action = json.getString(ACTION, true);
            t.Mult = json.getInt(MULT, true).Value;
            // Winnings is required: an absent key or a JSON null throws, and encode likewise
            // throws on a null map.
            if (json.has(WINNINGS) && json.get(WINNINGS, false) != null) t.Winnings = decodeMap<int>(json, WINNINGS, typeof(int), true);
            else throw new Exception("Missing required value in encoding: OW_MinigameAction.Winnings");
            t.Json = json;
        }

        public override void encode(Object obj, JsonObject json) {
            OW_MinigameAction t = (OW_MinigameAction)obj;
            json.putString(ACTION, t.Action);
            json.putInt(MULT, t.Mult);
            if (t.Winnings != null) json.put(WINNINGS, encodeMap<int>(t.Winnings, typeof(int)));
            else throw new Exception("Property cannot be non-null: OW_MinigameAction.Winnings");
        }
    }
}
