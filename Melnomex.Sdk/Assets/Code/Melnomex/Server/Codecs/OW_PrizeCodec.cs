/*
 * Converts an OW_Prize to and from JSON with three required values: an accrues flag, a currency
 * string and a long amount. encode writes each of them on every call.
 */
using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
  /// <summary>
  /// CODEC for OW_Prize
  /// </summary>
  public class OW_PrizeCodec : CodecSupport
  {
    public OW_PrizeCodec() : base("ow.prize", typeof(OW_Prize)) {}

    #region IObjectCodec implementation
    
    public override void decode(JsonObject json, System.Object obj) {
      OW_Prize res = (OW_Prize) obj;
      // Decode OW_Prize object
      res.Accrues = json.getBoolean(ACCRUES, true).Value;
      res.Currency = json.getString(CURRENCY, true);
      res.Amount = json.getLong(AMOUNT, true).Value;
      res.Json = json;
    }

    public override void encode(System.Object obj, JsonObject json) {
      OW_Prize res = (OW_Prize) obj;
      // OW_Prize object
      json.putBoolean(ACCRUES, res.Accrues);
      json.putString(CURRENCY, res.Currency);
      json.putLong(AMOUNT, res.Amount);
    }
    
    #endregion // IObjectCodec implementation
    
    #region fields
    
    public const string ACCRUES = "accrues";
    
    public const string CURRENCY = "currency";
    
    public const string AMOUNT = "amount";
    
    #endregion // Fields
  }
}
