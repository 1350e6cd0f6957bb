using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
	public class SmallPlayerCardCasinoRequestCodec : CodecSupport
	{
		public const string UID = "uid";
		
		public SmallPlayerCardCasinoRequestCodec() : base("getSmallPlayerCardCasino", typeof(SmallPlayerCardCasinoRequest))
		{
		}

        public override void decode(JsonObject json, object obj)
        {
            SmallPlayerCardCasinoRequest targetObject = (SmallPlayerCardCasinoRequest) obj;
            
            // Uid is the only key. It is read with true and written without a null check, so a
            // null Uid still reaches putString.
            targetObject.Uid = json.getString(UID, true);
            targetObject.Json = json;
        }

		public override void encode(object obj, JsonObject json) {
			SmallPlayerCardCasinoRequest targetObject = (SmallPlayerCardCasinoRequest) obj;

            json.putString(UID, targetObject.Uid);
		}
	}
}
