/*
 * Handles ReportAbuseRes, tag "abuse.abuseReported", whose only field is a required boolean
 * "status".
 */
using Melnomex.Server;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    public class ReportAbuseResCodec : CodecSupport {


  public const string STATUS = "status";

  public ReportAbuseResCodec()
  : base("abuse.abuseReported", typeof(ReportAbuseRes))
  {}


  public override void decode(JsonObject json, object obj)
  {
      ReportAbuseRes _obj = (ReportAbuseRes)obj;

      // .Value throws when getBoolean returns null, so a response without "status" fails to
      // decode.
      _obj.Status = json.getBoolean(STATUS, true).Value;

      _obj.Json = json;
    }


    public override void encode(object obj, JsonObject json)
    {
      ReportAbuseRes _obj = (ReportAbuseRes)obj;

  
      json.putBoolean(STATUS, _obj.Status);
  
    }
  }
}
