using Melnomex.Server.Util;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
	public class Inbox_NicknameChangedCodec : CodecSupport
	{
		public const string CP = "cp";
		public const string OLDNICK = "oldnick";
		public const string NEWNICK = "newnick";
		
		public Inbox_NicknameChangedCodec ()
			: base ("inbox.nc", typeof (Inbox_NicknameChanged))
		{
		}

		/// <summary>
		/// The base fields are decoded first; cp, oldnick and newnick are all required.
		/// </summary>
		public override void decode (JsonObject json, object obj)
		{
			factory.decode (json, typeof (Inbox_Message), obj); 
			
			Inbox_NicknameChanged msg = (Inbox_NicknameChanged)obj;
			msg.Cp = json.getString (CP, true);
			msg.Oldnick = json.getString (OLDNICK, true);
			msg.Newnick = json.getString (NEWNICK, true);
			msg.Json = json;
		}

		/// <summary>
		/// This must mirror decode: all three keys are written without a null check, so the
		/// required reads succeed.
		/// </summary>
		public override void encode (object obj, JsonObject json)
		{
			factory.encode (obj, typeof (Inbox_Message), json); 
			
			Inbox_NicknameChanged msg = (Inbox_NicknameChanged)obj;
			json.putString (CP, msg.Cp);
			json.putString (OLDNICK, msg.Oldnick);
			json.putString (NEWNICK, msg.Newnick);
		}
	}
}
