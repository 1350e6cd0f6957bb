using System;
using System.Collections.Generic;
using Melnomex.Server;
using Melnomex.Server.API;
using Melnomex.Server.API.OWSlots;
using Melnomex.Server.Util;
namespace Melnomex.Server.Codecs.OWSlots {
    /// <summary>
    /// Maps OW_SpinResults to and from the "owslot.results" JSON type. Config, Winnings, Paylines
    /// and Fieldhits are required in both directions, and the other objects are optional.
    /// </summary>
    public class OW_SpinResultsCodec : CodecSupport {
        public const string CONFIG = "config";
        public const string DEBUG = "debug";
        public const string WAGERED = "wagered";
        public const string STOPS = "stops";
        public const string WINNINGS = "winnings";
        public const string POWERUP_WINNINGS = "pupWinnings";
        public const string PAYLINES = "paylines";
        public const string FIELDHITS = "fieldhits";
        public const string MINIGAMES = "minigames";
        public const string JACKPOT = "jackpot";
        public const string FREE_SPINS = "fs";
        public const string FREE_SPIN_EXTRA = "fse";
        public const string REELS = "reels";
        public const string WIN_CLASS = "wc";
        public OW_SpinResultsCodec() : base("owslot.results", typeof(OW_SpinResults)) {
        }
        /// <summary>
        /// Fields are filled in key order. A missing required value throws and leaves the fields
        /// assigned so far on obj, so a half-decoded instance should not be reused.
        /// </summary>
        public override void decode(JsonObject json, object obj) {
            OW_SpinResults me = (OW_SpinResults)obj;
            // An absent key and an explicit JSON null both count as missing here.
            if(json.has(CONFIG) && json.get(CONFIG, false) != null) {
                me.Config = (OW_SpinConfig)getFactory().decode(json.getChild(CONFIG), typeof(OW_SpinConfig));
            } else {
                throw new Exception("Missing required field in encoding: OW_SpinResults.Config");
            }
            if(json.has(DEBUG) && json.get(DEBUG, false) != null) {
                // Kept as an untyped List<object>, and its elements are not decoded.
                me.Debug = (List<object>)json.get(DEBUG, false);
            }
            // The cast to int throws if getInt yields no value.
            me.Wagered = (int)json.getInt(WAGERED, true);
            if(json.has(STOPS) && json.get(STOPS, false) != null) {
                me.Stops = (List<object>)json.get(STOPS, false);
            }
            if(json.has(WINNINGS) && json.get(WINNINGS, false) != null) {
                me.Winnings = decodeMap<int>(json, WINNINGS, typeof(int), true);
            } else {
                throw new Exception("Missing required value in encoding: OW_SpinResults.Winnings");
            }
            if(json.has(POWERUP_WINNINGS) && json.get(POWERUP_WINNINGS, false) != null) {
                me.PowerupWinnings = decodeList<Powerup_Payout>(json, POWERUP_WINNINGS, typeof(Powerup_Payout), true);
            }
            if(json.has(PAYLINES) && json.get(PAYLINES, false) != null) {
                me.Paylines = decodeList<OW_Outcome>(json, PAYLINES, typeof(OW_Outcome), true);
            } else {
                throw new Exception("Missing required value in encoding: OW_SpinResults.Paylines");
            }
            if(json.has(FIELDHITS) && json.get(FIELDHITS, false) != null) {
                me.Fieldhits = decodeList<OW_Outcome>(json, FIELDHITS, typeof(OW_Outcome), true);
            } else {
                throw new Exception("Missing required value in encoding: OW_SpinResults.Fieldhits");
            }
            if(json.has(MINIGAMES) && json.get(MINIGAMES, false) != null) {
                me.Minigames = decodeList<OW_MinigameResult>(json, MINIGAMES, typeof(OW_MinigameResult), true);
            }
            // Read with no presence check and cast directly, so a value of any other type throws
            // InvalidCastException.
            me.Jackpot = (Dictionary<string, object>)json.get(JACKPOT, false);
            if(json.has(FREE_SPINS) && json.get(FREE_SPINS, false) != null) {
                me.FreeSpins = (OW_FreeSpins)getFactory().decode(json.getChild(FREE_SPINS), typeof(OW_FreeSpins));
            }
            me.FreeSpinExtra = (Dictionary<string, object>)json.get(FREE_SPIN_EXTRA, false);
            // Reels are read as lists of long and converted to lists of int.
            me.Reels = xformListOfLists<long, int>(extractListOfLists<long>(json, REELS, true));
            me.WinClass = (int)json.getInt(WIN_CLASS, true);
            // Set last, so Json is assigned only after every required field has decoded.
            me.Json = json;
        }
        /// <summary>
        /// Keys are written in the same order decode reads them. When a required property is null,
        /// the exception leaves the keys already put in json.
        /// </summary>
        public override void encode(object obj, JsonObject json) {
            OW_SpinResults me = (OW_SpinResults)obj;
            if(me.Config != null) {
                json.put(CONFIG, getFactory().encode(me.Config, typeof(OW_SpinConfig)));
            } else {
                throw new Exception("Property cannot be non-null: OW_SpinResults.Config");
            }
            if(me.Debug != null) {
                json.put(DEBUG, me.Debug);
            }
            json.putInt(WAGERED, me.Wagered);
            if(me.Stops != null) {
                json.put(STOPS, me.Stops);
            }
            if(me.Winnings != null) {
                json.put(WINNINGS, encodeMap<int>(me.Winnings, typeof(int)));
            } else {
                throw new Exception("Property cannot be non-null: OW_SpinResults.Winnings");
            }
            if(me.PowerupWinnings != null) {
                json.put(POWERUP_WINNINGS, encodeList<Powerup_Payout>(me.PowerupWinnings, typeof(Powerup_Payout)));
            }
            if(me.Paylines != null) {
                json.put(PAYLINES, encodeList<OW_Outcome>(me.Paylines, typeof(OW_Outcome)));
            } else {
                throw new Exception("Property cannot be non-null: OW_SpinResults.Paylines");
            }
            if(me.Fieldhits != null) {
                json.put(FIELDHITS, encodeList<OW_Outcome>(me.Fieldhits, typeof(OW_Outcome)));
            } else {
                throw new Exception("Property cannot be non-null: OW_SpinResults.Fieldhits");
            }
            if(me.Minigames != null) {
                json.put(MINIGAMES, encodeList<OW_MinigameResult>(me.Minigames, typeof(OW_MinigameResult)));
            }
            if(me.Jackpot != null) {
                json.put(JACKPOT, me.Jackpot);
            }
            if(me.FreeSpins != null) {
                json.put(FREE_SPINS, getFactory().encode(me.FreeSpins, typeof(OW_FreeSpins)));
            }
            if(me.FreeSpinExtra != null) {
                json.put(FREE_SPIN_EXTRA, me.FreeSpinExtra);
            }
            throw new NotImplementedException("Encode for Reels not currently implemented");
        }
    }
}
