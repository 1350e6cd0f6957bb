using Melnomex.Server.Util;
using Melnomex.Server.API;
using Melnomex.Server.API.OWSlots;
using System;
using System.Collections.Generic;

namespace Melnomex.Server.Codecs.OWSlots
{

    /// <summary>
    /// MaxBets, MaxLines and PowerupsDefinition are required in both directions, and Now is
    /// required on decode via .Value. Spinhistory, Pups, ValidBets and BigWinTresholds are
    /// optional. Prefs is cast without a presence check.
    /// </summary>
    public class OW_InitResCodec : CodecSupport
    {
        public static readonly String PREFS = "prefs";
        public static readonly String SPINHISTORY = "spinhistory";
        public static readonly String PUPS = "pups";
        public static readonly String NOW = "now";
        public static readonly String VALID_BETS = "vb";
        public static readonly String MAX_BETS = "mb";
        public static readonly String MAX_LINES = "ml";
        public static readonly String BIG_WIN_TRESHOLDS = "tr";
        public static readonly String POWERUPS_DEFINITION = "pupsDef";

        public OW_InitResCodec() : base("owslot.initRes", typeof(OW_InitRes)) { }

        /// <summary>
        /// Fields are set in order, so a throw partway leaves the earlier fields assigned on t and
        /// Json unset. A partly filled target is not reset.
        /// </summary>
        public override void decode(JsonObject json, Object obj) {
            OW_InitRes t = (OW_InitRes)obj;
            t.Prefs = (Dictionary<string, object>)json.get(PREFS, false);
            // Spinhistory and BigWinTresholds are nested objects decoded through the factory from
            // the child node, not read as plain values.
            if (json.has(SPINHISTORY) && json.get(SPINHISTORY, false) != null) t.Spinhistory = (OW_SpinHistory)getFactory().decode(json.getChild(SPINHISTORY), typeof(OW_SpinHistory));
            if (json.has(PUPS) && json.get(PUPS, false) != null) t.Pups = decodeList<Powerup_ActivePowerup>(json, PUPS, typeof(Powerup_ActivePowerup), true);
            t.Now = json.getInt(NOW, true).Value;
            // ValidBets is kept as the raw list with untyped elements; no element codec is
            // applied.
            if (json.has(VALID_BETS) && json.get(VALID_BETS, false) != null) t.ValidBets = (List<Object>)json.get(VALID_BETS, false);
            // For each required list, a JSON null counts as missing and throws.
            if (json.has(MAX_BETS) && json.get(MAX_BETS, false) != null) t.MaxBets = decodeList<SKY_MaxBet>(json, MAX_BETS, typeof(SKY_MaxBet), true);
            else throw new Exception("Missing required value in encoding: OW_InitRes.MaxBets");
            if (json.has(MAX_LINES) && json.get(MAX_LINES, false) != null) t.MaxLines = decodeList<SKY_MaxLine>(json, MAX_LINES, typeof(SKY_MaxLine), true);
            else throw new Exception("Missing required value in encoding: OW_InitRes.MaxLines");
            if (json.has(BIG_WIN_TRESHOLDS) && json.get(BIG_WIN_TRESHOLDS, false) != null) t.BigWinTresholds = (SKY_BigWinTreshold)getFactory().decode(json.getChild(BIG_WIN_TRESHOLDS), typeof(SKY_BigWinTreshold));
            if (json.has(POWERUPS_DEFINITION) && json.get(POWERUPS_DEFINITION, false) != null) t.PowerupsDefinition = decodeList<Powerup_PowerupDef>(json, POWERUPS_DEFINITION, typeof(Powerup_PowerupDef), true);
            else throw new Exception("Missing required value in encoding: OW_InitRes.PowerupsDefinition");
            t.Json = json;
        }

        public override void encode(Object obj, JsonObject json) {
            OW_InitRes t = (OW_InitRes)obj;
            json.put(PREFS, t.Prefs);
            if (t.Spinhistory != null) json.put(SPINHISTORY, getFactory().encode(t.Spinhistory, typeof(OW_SpinHistory)));
            if (t.Pups != null) json.put(PUPS, encodeList<Powerup_ActivePowerup>(t.Pups, typeof(Powerup_ActivePowerup)));
            json.putInt(NOW, t.Now);
            if (t.ValidBets != null) json.put(VALID_BETS, t.ValidBets);
            // Prefs, Spinhistory, Pups, Now and ValidBets are already in json when a required list
            // is found null and this throws.
            if (t.MaxBets != null) json.put(MAX_BETS, encodeList<SKY_MaxBet>(t.MaxBets, typeof(SKY_MaxBet)));
            else throw new Exception("Property cannot be non-null: OW_InitRes.MaxBets");
            if (t.MaxLines != null) json.put(MAX_LINES, encodeList<SKY_MaxLine>(t.MaxLines, typeof(SKY_MaxLine)));
            else throw new Exception("Property cannot be non-null: OW_InitRes.MaxLines");
            if (t.BigWinTresholds != null) json.put(BIG_WIN_TRESHOLDS, getFactory().encode(t.BigWinTresholds, typeof(SKY_BigWinTreshold)));
            if (t.PowerupsDefinition != null) json.put(POWERUPS_DEFINITION, encodeList<Powerup_PowerupDef>(t.PowerupsDefinition, typeof(Powerup_PowerupDef)));
            else throw new Exception("Property cannot be non-null: OW_InitRes.PowerupsDefinition");
        }
    }
}
