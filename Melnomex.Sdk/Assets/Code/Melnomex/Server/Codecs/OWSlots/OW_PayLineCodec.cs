/*
 * Maps an OW_PayLine to and from JSON with two keys: a required integer minLevel and a required
 * payline array. The array is passed through as a raw list and is not decoded into typed elements.
 */
using System;
using System.Collections.Generic;
using Melnomex.Server.API;
using Melnomex.Server.API.OWSlots;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs.OWSlots
{
  /// <summary>
  /// CODEC for OW_PayLine
  /// </summary>
  public class OW_PayLineCodec : CodecSupport
  {
    public OW_PayLineCodec() : base("owslot.payline", typeof(OW_PayLine)) {}

    #region IObjectCodec implementation
    
    public override void decode(JsonObject json, System.Object obj) {
      OW_PayLine res = (OW_PayLine) obj;
      // Decode OW_PayLine object
      res.MinLevel = json.getInt(MIN_LEVEL, true).Value;
      
      if (json.has(PAYLINE) && json.get(PAYLINE, false) != null) {
        // The raw value is cast straight to List<object>, and any other collection type from the
        // JSON layer throws InvalidCastException.
        res.Payline = (List<System.Object>) json.get(PAYLINE, false);
      } else {
        throw new System.Exception("Missing required value in encoding: OW_PayLine.Payline");
      }
      res.Json = json;
    }

    public override void encode(System.Object obj, JsonObject json) {
      OW_PayLine res = (OW_PayLine) obj;
      // OW_PayLine object
      json.putInt(MIN_LEVEL, res.MinLevel);
      
      // Payline goes to json.put without encodeList, so its elements are not run through any codec
      // here.
      json.put(PAYLINE, res.Payline);
    }
    
    #endregion // IObjectCodec implementation
    
    #region fields
    
    public const string MIN_LEVEL = "minLevel";
    
    public const string PAYLINE = "payline";
    
    #endregion // Fields
  }
}
