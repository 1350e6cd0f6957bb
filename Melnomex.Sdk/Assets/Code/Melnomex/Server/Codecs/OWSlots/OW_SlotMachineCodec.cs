/*
 * Converts an OW_SlotMachine to and from JSON. decode reads the string identity fields, then four
 * integers taken with .Value. After those it reads an optional tiles array kept as a raw list,
 * paylines and outcomes decoded through decodeList as OW_PayLine and OW_Outcome, and a loose props
 * dictionary. encode writes the same keys and leaves out the optional ones that are null. The
 * identifier is stored under the key _id.
 */
using System;
using System.Collections.Generic;
using Melnomex.Server.API;
using Melnomex.Server.API.OWSlots;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs.OWSlots
{
  /// <summary>
  /// CODEC for OW_SlotMachine
  /// </summary>
  public class OW_SlotMachineCodec : CodecSupport
  {
    public OW_SlotMachineCodec() : base("owslot.machine", typeof(OW_SlotMachine)) {}

    #region IObjectCodec implementation
    
    public override void decode(JsonObject json, System.Object obj) {
      OW_SlotMachine res = (OW_SlotMachine) obj;
      // Decode OW_SlotMachine object
      res.Id = json.getString(ID, true);
      // Gid, MachineType and Logic are optional strings, while Id and Name use the required flag.
      res.Gid = json.getString(GID, false);
      res.Name = json.getString(NAME, true);
      res.MachineType = json.getString(MACHINE_TYPE, false);
      res.Logic = json.getString(LOGIC, false);
      // Rows, MinLevel and both XP values are taken with .Value, so a null from the getter throws
      // InvalidOperationException and stops the decode.
      res.Rows = json.getInt(ROWS, true).Value;
      res.MinLevel = json.getInt(MIN_LEVEL, true).Value;
      res.XpPayoutPlaying = json.getInt(XP_PAYOUT_PLAYING, true).Value;
      res.XpPayoutWinning = json.getInt(XP_PAYOUT_WINNING, true).Value;
      // Tiles, paylines and outcomes may be absent or null; in that case the property is not
      // assigned and keeps whatever value it already held.
      if (json.has(TILES) && json.get(TILES, false) != null) {
        res.Tiles = (List<System.Object>) json.get(TILES, false);
      }
      if (json.has(PAYLINES) && json.get(PAYLINES, false) != null) {
        res.Paylines = decodeList<Melnomex.Server.API.OWSlots.OW_PayLine>(json, PAYLINES, typeof(Melnomex.Server.API.OWSlots.OW_PayLine), true);
      }
      if (json.has(OUTCOMES) && json.get(OUTCOMES, false) != null) {
        res.Outcomes = decodeList<Melnomex.Server.API.OWSlots.OW_Outcome>(json, OUTCOMES, typeof(Melnomex.Server.API.OWSlots.OW_Outcome), true);
      }
      // Props is cast with no presence check: a null from get casts to null, but a value that is
      // not a Dictionary<string, object> throws InvalidCastException.
      res.Props = (Dictionary<string, System.Object>) json.get(PROPS, false);
      // The source JsonObject is stored only after every field above has decoded without throwing.
      res.Json = json;
    }

    public override void encode(System.Object obj, JsonObject json) {
      OW_SlotMachine res = (OW_SlotMachine) obj;
      // OW_SlotMachine object
      json.putString(ID, res.Id);
      // Gid, MachineType, Logic and the collections are emitted only when set, while Id, Name and
      // the four integers are written on every encode.
      if (res.Gid != null) {
        json.putString(GID, res.Gid);
      }
      json.putString(NAME, res.Name);
      if (res.MachineType != null) {
        json.putString(MACHINE_TYPE, res.MachineType);
      }
      if (res.Logic != null) {
        json.putString(LOGIC, res.Logic);
      }
      json.putInt(ROWS, res.Rows);
      json.putInt(MIN_LEVEL, res.MinLevel);
      json.putInt(XP_PAYOUT_PLAYING, res.XpPayoutPlaying);
      json.putInt(XP_PAYOUT_WINNING, res.XpPayoutWinning);
      // Tiles go out as the stored raw list; paylines and outcomes go through encodeList with
      // their element type.
      if (res.Tiles != null) {
        json.put(TILES, res.Tiles);
      }
      if (res.Paylines != null) {
        json.put(PAYLINES, encodeList<Melnomex.Server.API.OWSlots.OW_PayLine>(res.Paylines, typeof(Melnomex.Server.API.OWSlots.OW_PayLine)));
      }
      if (res.Outcomes != null) {
        json.put(OUTCOMES, encodeList<Melnomex.Server.API.OWSlots.OW_Outcome>(res.Outcomes, typeof(Melnomex.Server.API.OWSlots.OW_Outcome)));
      }
      if (res.Props != null) {
        json.put(PROPS, res.Props);
      }
    }
    
    #endregion // IObjectCodec implementation
    
    #region fields
    
    public const string ID = "_id";
    
    public const string GID = "gid";
    
    public const string NAME = "name";
    
    public const string MACHINE_TYPE = "machineType";
    
    public const string LOGIC = "logic";
    
    public const string ROWS = "rows";
    
    public const string MIN_LEVEL = "minLevel";
    
    public const string XP_PAYOUT_PLAYING = "xpPayoutPlaying";
    
    public const string XP_PAYOUT_WINNING = "xpPayoutWinning";
    
    public const string TILES = "tiles";
    
    public const string PAYLINES = "paylines";
    
    public const string OUTCOMES = "outcomes";
    
    public const string PROPS = "props";
    
    #endregion // Fields
  }
}
