/*
 * Converts the short OW_SlotMachineSummary form, made of id, name, minimum level and minimum bet,
 * to and from JSON. Every field is read with the required flag and written on every encode.
 */
using System;
using Melnomex.Server.API;
using Melnomex.Server.API.OWSlots;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs.OWSlots
{
  /// <summary>
  /// CODEC for OW_SlotMachineSummary
  /// </summary>
  public class OW_SlotMachineSummaryCodec : CodecSupport
  {
    /// <summary>
    /// The identifier string passed to the base ends in an underscore, which keeps it apart from
    /// the full machine codec's identifier.
    /// </summary>
    public OW_SlotMachineSummaryCodec() : base("owslot.machine_", typeof(OW_SlotMachineSummary)) {}

    #region IObjectCodec implementation
    
    public override void decode(JsonObject json, System.Object obj) {
      OW_SlotMachineSummary res = (OW_SlotMachineSummary) obj;
      // Decode OW_SlotMachineSummary object
      res.Id = json.getString(ID, true);
      res.Name = json.getString(NAME, true);
      // MinLevel and MinBet take .Value, so a null from the getter throws
      // InvalidOperationException before Json is set.
      res.MinLevel = json.getInt(MIN_LEVEL, true).Value;
      res.MinBet = json.getInt(MIN_BET, true).Value;
      res.Json = json;
    }

    public override void encode(System.Object obj, JsonObject json) {
      OW_SlotMachineSummary res = (OW_SlotMachineSummary) obj;
      // OW_SlotMachineSummary object
      json.putString(ID, res.Id);
      json.putString(NAME, res.Name);
      json.putInt(MIN_LEVEL, res.MinLevel);
      json.putInt(MIN_BET, res.MinBet);
    }
    
    #endregion // IObjectCodec implementation
    
    #region fields
    
    /// <summary>
    /// Uses _id as the identifier key, the same key the full machine encoding uses.
    /// </summary>
    public const string ID = "_id";
    
    public const string NAME = "name";
    
    public const string MIN_LEVEL = "minLevel";
    
    public const string MIN_BET = "minBet";
    
    #endregion // Fields
  }
}
