using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
	public class SetNicknameRequestCodec : CodecSupport
	{
		public const string NICKNAME = "nickname";
		
		public SetNicknameRequestCodec() : base("setNickname", typeof(SetNicknameRequest))
		{
		}

        public override void decode(JsonObject json, object obj)
        {
            SetNicknameRequest targetObject = (SetNicknameRequest) obj;
            
            // The nickname is the only key. It is read with true, and encode writes it even when
            // null.
            targetObject.Nickname = json.getString(NICKNAME, true);
            targetObject.Json = json;
        }

		public override void encode(object obj, JsonObject json) {
			SetNicknameRequest targetObject = (SetNicknameRequest) obj;

            json.putString(NICKNAME, targetObject.Nickname);
		}
	}
}
