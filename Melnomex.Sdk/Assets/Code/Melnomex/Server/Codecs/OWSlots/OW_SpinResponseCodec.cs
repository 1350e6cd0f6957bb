/*
 * Converts an OW_SpinResponse, which holds the User_BalanceUpdatedBase fields plus a required
 * results object. Each direction first runs the factory on the same object and JSON as
 * User_BalanceUpdatedBase. It then handles the results key by handing it to the factory as
 * OW_SpinResults.
 */
using System;
using Melnomex.Server.API;
using Melnomex.Server.API.OWSlots;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs.OWSlots
{
  /// <summary>
  /// CODEC for OW_SpinResponse
  /// </summary>
  public class OW_SpinResponseCodec : CodecSupport
  {
    public OW_SpinResponseCodec() : base("owslot.spinRes", typeof(OW_SpinResponse)) {}

    #region IObjectCodec implementation
    
    public override void decode(JsonObject json, System.Object obj) {
      // The base type's fields are decoded into obj first, so if this call throws, the results key
      // is never examined.
      factory.decode(json, typeof(Melnomex.Server.API.User_BalanceUpdatedBase), obj);
      OW_SpinResponse res = (OW_SpinResponse) obj;
      // Decode OW_SpinResponse object
      if (json.has(RESULTS) && json.get(RESULTS, false) != null) {
        // getChild extracts the nested object, and the factory's result is cast back to
        // OW_SpinResults; a missing or null key throws instead.
        res.Results = (OW_SpinResults) getFactory().decode(json.getChild(RESULTS), typeof(Melnomex.Server.API.OWSlots.OW_SpinResults));
      } else {
        throw new System.Exception("Missing required field in encoding: OW_SpinResponse.Results");
      }
      res.Json = json;
    }

    public override void encode(System.Object obj, JsonObject json) {
      // Base fields are written into json before results, so a null Results throws after those
      // keys are already present.
      factory.encode(obj, typeof(Melnomex.Server.API.User_BalanceUpdatedBase), json);
      OW_SpinResponse res = (OW_SpinResponse) obj;
      // OW_SpinResponse object
      if (res.Results != null) {
        json.put(RESULTS, getFactory().encode(res.Results, typeof(Melnomex.Server.API.OWSlots.OW_SpinResults)));
      } else {
        throw new System.Exception("Property cannot be non-null: OW_SpinResponse.Results");
      }
    }
    
    #endregion // IObjectCodec implementation
    
    #region fields
    
    public const string RESULTS = "results";
    
    #endregion // Fields
  }
}
