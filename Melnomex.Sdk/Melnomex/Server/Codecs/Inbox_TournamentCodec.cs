using Melnomex.Server.Util;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
	public class Inbox_TournamentCodec : CodecSupport
	{
		public const string DESC = "desc";
		public const string CURRENCY = "currency";
		public const string AMOUNT = "amount";
		public const string PLACE = "place";
		public const string SCORE = "score";
		
		public Inbox_TournamentCodec ()
			: base ("inbox.tp", typeof (Inbox_Tournament))
		{
		}

		/// <summary>
		/// The base fields come first; every tournament field is required, and a missing number
		/// makes .Value throw.
		/// </summary>
		public override void decode (JsonObject json, object obj)
		{
			factory.decode (json, typeof (Inbox_Message), obj); 
			
			Inbox_Tournament msg = (Inbox_Tournament)obj;
			msg.Desc = json.getString (DESC, true);
			msg.Currency = json.getString (CURRENCY, true);
			// Amount is a long while place and score are ints; each getter must match its put in
			// encode.
			msg.Amount = json.getLong (AMOUNT, true).Value;
			msg.Place = json.getInt (PLACE, true).Value;
			msg.Score = json.getInt (SCORE, true).Value;
			msg.Json = json;
		}

		public override void encode (object obj, JsonObject json)
		{
			factory.encode (obj, typeof (Inbox_Message), json); 
			
			Inbox_Tournament msg = (Inbox_Tournament)obj;
			json.putString (DESC, msg.Desc);
			json.putString (CURRENCY, msg.Currency);
			json.putLong (AMOUNT, msg.Amount);
			json.putInt (PLACE, msg.Place);
			json.putInt (SCORE, msg.Score);
		}
	}
}
