using System.Collections.Generic;
using Melnomex.Server.API;
using Melnomex.Server.API.Sky;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs.Sky
{
	public class Sky_tfClientReqCodec : CodecSupport
	{
		public const string P = "p";
		
		public Sky_tfClientReqCodec() : base("sky.tfClientReq", typeof(Sky_tfClientReq))
		{
		}

        public override void decode(JsonObject json, object obj)
        {
            Sky_tfClientReq targetObject = (Sky_tfClientReq) obj;

            // P is the only field. It must be a Dictionary<string, object> or null, and encode
            // writes it without a null check.
            targetObject.P = (Dictionary<string, object>) json.get(P, false);
            targetObject.Json = json;
        }

		public override void encode(object obj, JsonObject json) {
			Sky_tfClientReq targetObject = (Sky_tfClientReq) obj;

            json.put(P, targetObject.P);
		}
	}
}
