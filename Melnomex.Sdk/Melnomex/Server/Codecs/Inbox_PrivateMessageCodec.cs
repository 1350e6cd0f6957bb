using Melnomex.Server.Util;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
	public class Inbox_PrivateMessageCodec : CodecSupport
	{
		public const string M = "m";
		public const string CP = "cp";
		public const string ST = "st";
		
		public Inbox_PrivateMessageCodec ()
			: base ("inbox.pm", typeof (Inbox_PrivateMessage))
		{
		}

		/// <summary>
		/// The base fields are decoded first; m, cp and st are all required.
		/// </summary>
		public override void decode (JsonObject json, object obj)
		{
			factory.decode (json, typeof (Inbox_Message), obj); 
			
			Inbox_PrivateMessage msg = (Inbox_PrivateMessage)obj;
			msg.M = json.getString (M, true);
			msg.Cp = json.getString (CP, true);
			msg.St = json.getString (ST, true);
			msg.Json = json;
		}

		/// <summary>
		/// All three keys are written unconditionally to satisfy the required reads in decode.
		/// </summary>
		public override void encode (object obj, JsonObject json)
		{
			factory.encode (obj, typeof (Inbox_Message), json); 
			
			Inbox_PrivateMessage msg = (Inbox_PrivateMessage)obj;
			json.putString (M, msg.M);
			json.putString (CP, msg.Cp);
			json.putString (ST, msg.St);
		}
	}
}
