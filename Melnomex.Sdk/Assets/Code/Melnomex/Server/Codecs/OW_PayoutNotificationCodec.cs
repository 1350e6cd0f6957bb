/*
 * Converts an OW_PayoutNotification to and from JSON. It holds six values, all read with the
 * required flag: description, currency, amount, place, score and id. decode reads them in that
 * order and stores the source JSON last. encode writes the same six keys on every call.
 */
using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
  /// <summary>
  /// CODEC for OW_PayoutNotification
  /// </summary>
  public class OW_PayoutNotificationCodec : CodecSupport
  {
    /// <summary>
    /// The identifier string passed to the base begins with tournament.
    /// </summary>
    public OW_PayoutNotificationCodec() : base("tournament.payout", typeof(OW_PayoutNotification)) {}

    #region IObjectCodec implementation
    
    public override void decode(JsonObject json, System.Object obj) {
      OW_PayoutNotification res = (OW_PayoutNotification) obj;
      // Decode OW_PayoutNotification object
      res.Desc = json.getString(DESC, true);
      res.Currency = json.getString(CURRENCY, true);
      // Amount is a long read with getLong, while Place and Score are ints. Each .Value throws
      // InvalidOperationException on a null result and stops the decode before Json is set.
      res.Amount = json.getLong(AMOUNT, true).Value;
      res.Place = json.getInt(PLACE, true).Value;
      res.Score = json.getInt(SCORE, true).Value;
      res.Id = json.getString(ID, true);
      res.Json = json;
    }

    public override void encode(System.Object obj, JsonObject json) {
      OW_PayoutNotification res = (OW_PayoutNotification) obj;
      // OW_PayoutNotification object
      json.putString(DESC, res.Desc);
      json.putString(CURRENCY, res.Currency);
      json.putLong(AMOUNT, res.Amount);
      json.putInt(PLACE, res.Place);
      json.putInt(SCORE, res.Score);
      json.putString(ID, res.Id);
    }
    
    #endregion // IObjectCodec implementation
    
    #region fields
    
    public const string DESC = "desc";
    
    public const string CURRENCY = "currency";
    
    public const string AMOUNT = "amount";
    
    public const string PLACE = "place";
    
    public const string SCORE = "score";
    
    public const string ID = "id";
    
    #endregion // Fields
  }
}
