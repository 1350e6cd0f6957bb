/*
 * Converts an OW_Payout to and from JSON with three required values: the uid and currency strings
 * and a long amount. decode reads each one with the required flag, and encode writes all three on
 * every call.
 */
using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
  /// <summary>
  /// CODEC for OW_Payout
  /// </summary>
  public class OW_PayoutCodec : CodecSupport
  {
    public OW_PayoutCodec() : base("ow.payout", typeof(OW_Payout)) {}

    #region IObjectCodec implementation
    
    public override void decode(JsonObject json, System.Object obj) {
      OW_Payout res = (OW_Payout) obj;
      // Decode OW_Payout object
      res.Uid = json.getString(UID, true);
      res.Currency = json.getString(CURRENCY, true);
      // Amount is read with getLong, not getInt, and .Value throws InvalidOperationException if
      // the getter returns null.
      res.Amount = json.getLong(AMOUNT, true).Value;
      res.Json = json;
    }

    public override void encode(System.Object obj, JsonObject json) {
      OW_Payout res = (OW_Payout) obj;
      // OW_Payout object
      json.putString(UID, res.Uid);
      json.putString(CURRENCY, res.Currency);
      json.putLong(AMOUNT, res.Amount);
    }
    
    #endregion // IObjectCodec implementation
    
    #region fields
    
    public const string UID = "uid";
    
    public const string CURRENCY = "currency";
    
    public const string AMOUNT = "amount";
    
    #endregion // Fields
  }
}
