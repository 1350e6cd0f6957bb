/*
 * Converts an OW_SpinConfig to and from JSON. It carries the same lines, bet, flag, pups and debug
 * keys as the spin request, plus a required uid. The machine id smid is optional here, and there
 * is no forced key.
 */
using System;
using System.Collections.Generic;
using Melnomex.Server.API;
using Melnomex.Server.API.OWSlots;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs.OWSlots
{
  /// <summary>
  /// CODEC for OW_SpinConfig
  /// </summary>
  public class OW_SpinConfigCodec : CodecSupport
  {
    public OW_SpinConfigCodec() : base("owslot.spinConfig", typeof(OW_SpinConfig)) {}

    #region IObjectCodec implementation
    
    public override void decode(JsonObject json, System.Object obj) {
      OW_SpinConfig res = (OW_SpinConfig) obj;
      // Decode OW_SpinConfig object
      res.Smid = json.getString(SMID, false);
      // Uid uses the required flag and is written on every encode.
      res.Uid = json.getString(UID, true);
      // Lines and Betper take .Value, so a null from the getter throws InvalidOperationException
      // before Json is assigned.
      res.Lines = json.getInt(LINES, true).Value;
      res.Betper = json.getInt(BETPER, true).Value;
      res.IsFree = json.getBoolean(IS_FREE, false);
      res.IsAuto = json.getBoolean(IS_AUTO, false);
      if (json.has(PUPS) && json.get(PUPS, false) != null) {
        // The pups list is kept raw, and the cast throws InvalidCastException for a value that is
        // not a List<object>. An absent or null key leaves Pups as it was.
        res.Pups = (List<System.Object>) json.get(PUPS, false);
      }
      res.Debug = json.getBoolean(DEBUG, false);
      res.Json = json;
    }

    public override void encode(System.Object obj, JsonObject json) {
      OW_SpinConfig res = (OW_SpinConfig) obj;
      // OW_SpinConfig object
      if (res.Smid != null) {
        json.putString(SMID, res.Smid);
      }
      json.putString(UID, res.Uid);
      json.putInt(LINES, res.Lines);
      json.putInt(BETPER, res.Betper);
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
    }
    
    #endregion // IObjectCodec implementation
    
    #region fields
    
    public const string SMID = "smid";
    
    public const string UID = "uid";
    
    public const string LINES = "lines";
    
    public const string BETPER = "betper";
    
    public const string IS_FREE = "isFree";
    
    public const string IS_AUTO = "isAuto";
    
    public const string PUPS = "pups";
    
    public const string DEBUG = "debug";
    
    #endregion // Fields
  }
}
