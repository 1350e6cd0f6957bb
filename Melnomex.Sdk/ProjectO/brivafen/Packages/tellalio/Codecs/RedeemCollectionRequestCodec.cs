/*
 * Handles RedeemCollectionRequest, tag "collection.redeem". After the factory handles the object
 * as an RTPBody, the "cid" and "gid" strings are read with the required getter and are always
 * written back.
 */
using Melnomex.Server;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    public class RedeemCollectionRequestCodec : CodecSupport {


  public const string CID = "cid";
  public const string GID = "gid";

  public RedeemCollectionRequestCodec()
  : base("collection.redeem", typeof(RedeemCollectionRequest))
  {}


  public override void decode(JsonObject json, object obj)
  {
    // This runs first on the same object and json, so the shared body fields are in place before
    // the request's own fields.
    factory.decode(json, typeof(RTPBody), obj);
      RedeemCollectionRequest _obj = (RedeemCollectionRequest)obj;

      _obj.Cid = json.getString(CID, true);
      _obj.Gid = json.getString(GID, true);

      _obj.Json = json;
    }


    public override void encode(object obj, JsonObject json)
    {
    factory.encode(obj, typeof(RTPBody), json);
      RedeemCollectionRequest _obj = (RedeemCollectionRequest)obj;

  
      json.putString(CID, _obj.Cid);
  
  
      json.putString(GID, _obj.Gid);
  
    }
  }
}
