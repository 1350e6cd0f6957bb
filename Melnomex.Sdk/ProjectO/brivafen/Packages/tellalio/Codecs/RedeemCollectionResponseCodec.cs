/*
 * Handles RedeemCollectionResponse, tag "collection.redeemed", the counterpart of the
 * "collection.redeem" request. After the RTPBody step it reads the required "gid" and "cid"
 * strings. It then takes "items" and "coins" as raw List<object> values with no per-element codec.
 * Either list may be missing, in which case it stays unset on decode and its key is left out on
 * encode.
 */
using System.Collections.Generic;
using Melnomex.Server;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    public class RedeemCollectionResponseCodec : CodecSupport {


  public const string GID = "gid";
  public const string CID = "cid";
  public const string ITEMS = "items";
  public const string COINS = "coins";

  public RedeemCollectionResponseCodec()
  : base("collection.redeemed", typeof(RedeemCollectionResponse))
  {}


  public override void decode(JsonObject json, object obj)
  {
    factory.decode(json, typeof(RTPBody), obj);
      RedeemCollectionResponse _obj = (RedeemCollectionResponse)obj;

      _obj.Gid = json.getString(GID, true);
      _obj.Cid = json.getString(CID, true);
      if (json.has(ITEMS) && json.get(ITEMS) != null)
      {
        // A value here that is not a List<object> throws InvalidCastException.
        _obj.Items = (List<object>)json.get(ITEMS);
      }
      if (json.has(COINS) && json.get(COINS) != null)
      {
        _obj.Coins = (List<object>)json.get(COINS);
      }

      _obj.Json = json;
    }


    public override void encode(object obj, JsonObject json)
    {
    factory.encode(obj, typeof(RTPBody), json);
      RedeemCollectionResponse _obj = (RedeemCollectionResponse)obj;

  
      json.putString(GID, _obj.Gid);
  
  
      json.putString(CID, _obj.Cid);
  
  
      if (_obj.Items != null)
      {
        json.put(ITEMS, _obj.Items);
      }
  
  
      if (_obj.Coins != null)
      {
        json.put(COINS, _obj.Coins);
      }
  
    }
  }
}
