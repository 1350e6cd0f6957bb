/*
 * Converts an OW_SpinHistory to and from JSON using short keys. Six scalar values, one boolean and
 * five integers, are read with the required flag and taken with .Value. An optional map of
 * OW_FreeSpins under fs is decoded and encoded through the map helpers.
 */
using System;
using Melnomex.Server.API;
using Melnomex.Server.API.OWSlots;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs.OWSlots
{
  /// <summary>
  /// CODEC for OW_SpinHistory
  /// </summary>
  public class OW_SpinHistoryCodec : CodecSupport
  {
    public OW_SpinHistoryCodec() : base("ow.spinhistory", typeof(OW_SpinHistory)) {}

    #region IObjectCodec implementation
    
    public override void decode(JsonObject json, System.Object obj) {
      OW_SpinHistory res = (OW_SpinHistory) obj;
      // Decode OW_SpinHistory object
      res.J = json.getBoolean(J, true).Value;
      res.W = json.getInt(W, true).Value;
      res.S = json.getInt(S, true).Value;
      res.L = json.getInt(L, true).Value;
      res.Ci = json.getInt(CI, true).Value;
      res.Co = json.getInt(CO, true).Value;
      if (json.has(FS) && json.get(FS, false) != null) {
        // Fs is a map of OW_FreeSpins values. When the key is missing or null, Fs is left
        // unassigned, and encode skips it while it stays null.
        res.Fs = decodeMap<Melnomex.Server.API.OWSlots.OW_FreeSpins>(json, FS, typeof(Melnomex.Server.API.OWSlots.OW_FreeSpins), true);
      }
      res.Json = json;
    }

    public override void encode(System.Object obj, JsonObject json) {
      OW_SpinHistory res = (OW_SpinHistory) obj;
      // OW_SpinHistory object
      json.putBoolean(J, res.J);
      // All six scalars are written on every encode, matching their required reads.
      json.putInt(W, res.W);
      json.putInt(S, res.S);
      json.putInt(L, res.L);
      json.putInt(CI, res.Ci);
      json.putInt(CO, res.Co);
      if (res.Fs != null) {
        json.put(FS, encodeMap<Melnomex.Server.API.OWSlots.OW_FreeSpins>(res.Fs, typeof(Melnomex.Server.API.OWSlots.OW_FreeSpins)));
      }
    }
    
    #endregion // IObjectCodec implementation
    
    #region fields
    
    public const string J = "j";
    
    public const string W = "w";
    
    public const string S = "s";
    
    public const string L = "l";
    
    public const string CI = "ci";
    
    public const string CO = "co";
    
    public const string FS = "fs";
    
    #endregion // Fields
  }
}
