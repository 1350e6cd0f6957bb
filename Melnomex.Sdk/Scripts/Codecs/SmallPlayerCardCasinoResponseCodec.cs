using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
	public class SmallPlayerCardCasinoResponseCodec : CodecSupport
	{
		public const string NICKNAME = "nickname";
		public const string PROFILE_PICTURE = "profilePicture";
		public const string XP_LEVEL = "xpLevel";
		public const string UID = "uid";
		public const string GAME = "game";
		
		
		public SmallPlayerCardCasinoResponseCodec() : base("getSmallPlayerCardCasinoRes", typeof(SmallPlayerCardCasinoResponse))
		{
		}

        public override void decode(JsonObject json, object obj)
        {
            SmallPlayerCardCasinoResponse targetObject = (SmallPlayerCardCasinoResponse) obj;
            
            // Only Nickname is read with true and always written. ProfilePicture, XpLevel, Uid and
            // Game are left out on encode when they are null or have no value.
            targetObject.Nickname = json.getString(NICKNAME, true);
            targetObject.ProfilePicture = json.getString(PROFILE_PICTURE, false);
            // XpLevel is nullable, so no .Value is taken and a null returned by getInt is kept
            // instead of throwing.
            targetObject.XpLevel = json.getInt(XP_LEVEL, false);
            targetObject.Uid = json.getString(UID, false);
            targetObject.Game = json.getString(GAME, false);
            targetObject.Json = json;
        }

		public override void encode(object obj, JsonObject json) {
			SmallPlayerCardCasinoResponse targetObject = (SmallPlayerCardCasinoResponse) obj;
			
            json.putString(NICKNAME, targetObject.Nickname);
            if (targetObject.ProfilePicture != null) {
                json.putString(PROFILE_PICTURE, targetObject.ProfilePicture);
            }
            if (targetObject.XpLevel.HasValue) {
                json.putInt(XP_LEVEL, targetObject.XpLevel);
            }
            if (targetObject.Uid != null) {
                json.putString(UID, targetObject.Uid);
            }
            if (targetObject.Game != null) {
                json.putString(GAME, targetObject.Game);
            }
		}
	}
}
