using Melnomex.Server.Util;
using Melnomex.Server.API;
using Melnomex.Server.API.OWSlots;
using System;

namespace Melnomex.Server.Codecs.OWSlots
{
    public class OW_MinigameResultCodec : CodecSupport
    {
        public static readonly String GAME_NAME = "gameName";
        public static readonly String OUTCOME_ID = "outcomeId";
        public static readonly String MULT = "mult";
        public static readonly String WINNINGS = "winnings";
        public static readonly String POWERUP_WINNINGS = "pupWinnings";
        public static readonly String ACTIONS = "actions";

        public OW_MinigameResultCodec() : base("owslots.miniResult", typeof(OW_MinigameResult)) { }

        /// <summary>
        /// GameName, OutcomeId, Mult and Winnings are required. PowerupWinnings and Actions are
        /// optional lists; when absent or JSON null they keep whatever value t already held.
        /// </summary>
        public override void decode(JsonObject json, Object obj) {
            OW_MinigameResult t = (OW_MinigameResult)obj;
            t.GameName = json.getString(GAME_NAME, true);
            t.OutcomeId = json.getInt(OUTCOME_ID, true).Value;
            t.Mult = json.getInt(MULT, true).Value;
            // A throw here comes after GameName, OutcomeId and Mult are already set, and before
            // Json.
            if (json.has(WINNINGS) && json.get(WINNINGS, false) != null) t.Winnings = decodeMap<int>(json, WINNINGS, typeof(int), true);
            else throw new Exception("Missing required value in encoding: OW_MinigameResult.Winnings");
            if (json.has(POWERUP_WINNINGS) && json.get(POWERUP_WINNINGS, false) != null) t.PowerupWinnings = decodeList<Powerup_Payout>(json, POWERUP_WINNINGS, typeof(Powerup_Payout), true);
            // Each entry is decoded as an OW_MinigameAction, so every action carries its own Mult
            // and Winnings map.
            if (json.has(ACTIONS) && json.get(ACTIONS, false) != null) t.Actions = decodeList<OW_MinigameAction>(json, ACTIONS, typeof(OW_MinigameAction), true);
            t.Json = json;
        }

        public override void encode(Object obj, JsonObject json) {
            OW_MinigameResult t = (OW_MinigameResult)obj;
            json.putString(GAME_NAME, t.GameName);
            json.putInt(OUTCOME_ID, t.OutcomeId);
            json.putInt(MULT, t.Mult);
            // Only Winnings causes a throw on encode. Null optional lists are simply omitted.
            if (t.Winnings != null) json.put(WINNINGS, encodeMap<int>(t.Winnings, typeof(int)));
            else throw new Exception("Property cannot be non-null: OW_MinigameResult.Winnings");
            if (t.PowerupWinnings != null) json.put(POWERUP_WINNINGS, encodeList<Powerup_Payout>(t.PowerupWinnings, typeof(Powerup_Payout)));
            if (t.Actions != null) json.put(ACTIONS, encodeList<OW_MinigameAction>(t.Actions, typeof(OW_MinigameAction)));
        }
    }
}
