/*
 * Converts an OW_Spin request to and from JSON. The line count, per-line bet and machine id are
 * required. The free and auto flags, a raw pups list, a debug flag and a forced nested list are
 * optional. decode fills the object and then keeps the source JSON. encode always writes the
 * required keys and writes the optional ones only when they are non-null.
 */
using System;
using System.Collections.Generic;
using Melnomex.Server.API;
using Melnomex.Server.API.OWSlots;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs.OWSlots
{
  /// <summary>
  /// CODEC for OW_Spin
  /// </summary>
  public class OW_SpinCodec : CodecSupport
  {
    public OW_SpinCodec() : base("owslot.spin", typeof(OW_Spin)) {}

    #region IObjectCodec implementation
    
    public override void decode(JsonObject json, System.Object obj) {
      OW_Spin res = (OW_Spin) obj;
      // Decode OW_Spin object
      res.Lines = json.getInt(LINES, true).Value;
      res.Betper = json.getInt(BETPER, true).Value;
      res.Smid = json.getString(SMID, true);
      res.IsFree = json.getBoolean(IS_FREE, false);
      res.IsAuto = json.getBoolean(IS_AUTO, false);
      if (json.has(PUPS) && json.get(PUPS, false) != null) {
        // Pups is kept as the raw list, and a value that is not a List<object> throws
        // InvalidCastException.
        res.Pups = (List<System.Object>) json.get(PUPS, false);
      }
      res.Debug = json.getBoolean(DEBUG, false);
      // Only the key's presence is tested here, not whether its value is null.
      if (json.has(FORCED)) {
        // extractListOfLists reads the value as nested lists of long, and xformListOfLists, given
        // long and int as type arguments, produces the value stored in Forced.
        res.Forced = xformListOfLists<long,int>(extractListOfLists<long>(json, FORCED, false));
      }
      res.Json = json;
    }

    public override void encode(System.Object obj, JsonObject json) {
      OW_Spin res = (OW_Spin) obj;
      // OW_Spin object
      json.putInt(LINES, res.Lines);
      json.putInt(BETPER, res.Betper);
      json.putString(SMID, res.Smid);
      if (res.IsFree != null) {
        json.putBoolean(IS_FREE, res.IsFree);
      }
      if (res.IsAuto != null) {
        json.putBoolean(IS_AUTO, res.IsAuto);
      }
      if (res.Pups != null) {
        json.put(PUPS, res.Pups);
      }
      if (res.Debug != null) {
        json.putBoolean(DEBUG, res.Debug);
      }
      if (res.Forced != null) {
        // Forced is written back directly with json.put, not through the list helpers used on
        // decode.
        json.put(FORCED, res.Forced);
      }
    }
    
    #endregion // IObjectCodec implementation
    
    #region fields
    
    public const string LINES = "lines";
    
    public const string BETPER = "betper";
    
    public const string SMID = "smid";
    
    public const string IS_FREE = "isFree";
    
    public const string IS_AUTO = "isAuto";
    
    public const string PUPS = "pups";
    
    public const string DEBUG = "debug";

    public const string FORCED = "forced";
    
    #endregion // Fields
  }
}
