/*
 * Handles ReportAbuseReq, tag "abuse.abuseReported"'s request counterpart "abuse.reportAbuse". The
 * offender uid and abuse type ("atype") are required. Details and game are optional strings:
 * decode leaves them null when absent and encode writes them only when set. There is no RTPBody
 * step.
 */
using Melnomex.Server;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    public class ReportAbuseReqCodec : CodecSupport {


  public const string OFFENDER_UID = "offender_uid";
  public const string ATYPE = "atype";
  public const string DETAILS = "details";
  public const string GAME = "game";

  public ReportAbuseReqCodec()
  : base("abuse.reportAbuse", typeof(ReportAbuseReq))
  {}


  public override void decode(JsonObject json, object obj)
  {
      ReportAbuseReq _obj = (ReportAbuseReq)obj;

      _obj.OffenderUid = json.getString(OFFENDER_UID, true);
      _obj.Atype = json.getString(ATYPE, true);
      // There is no required flag, so a missing key leaves the property null.
      _obj.Details = json.getString(DETAILS);
      _obj.Game = json.getString(GAME);

      _obj.Json = json;
    }


    public override void encode(object obj, JsonObject json)
    {
      ReportAbuseReq _obj = (ReportAbuseReq)obj;

  
      json.putString(OFFENDER_UID, _obj.OffenderUid);
  
  
      json.putString(ATYPE, _obj.Atype);
  
  
      if (_obj.Details != null)
      {
        json.putString(DETAILS, _obj.Details);
      }
  
  
      if (_obj.Game != null)
      {
        json.putString(GAME, _obj.Game);
      }
  
    }
  }
}
