using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
	public class SOC_GetPMHistoryReqCodec : CodecSupport
	{
		public const string UID = "uid";
		
		public SOC_GetPMHistoryReqCodec() : base("soc.getPMHistory", typeof(SOC_GetPMHistoryReq))
		{
		}

        public override void decode(JsonObject json, object obj)
        {
            SOC_GetPMHistoryReq targetObject = (SOC_GetPMHistoryReq) obj;
            
            // Uid is the only key of this request. It is read with true and written without a null
            // check.
            targetObject.Uid = json.getString(UID, true);
            targetObject.Json = json;
        }

		public override void encode(object obj, JsonObject json) {
			SOC_GetPMHistoryReq targetObject = (SOC_GetPMHistoryReq) obj;

            json.putString(UID, targetObject.Uid);
		}
	}
}
