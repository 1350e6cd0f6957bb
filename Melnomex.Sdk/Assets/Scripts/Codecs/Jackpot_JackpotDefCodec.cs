using Melnomex.Server.Util;
using Melnomex.Server.API;

namespace Melnomex.Server.Codecs
{
	public class Jackpot_JackpotDefCodec : CodecSupport
	{
		public const string SMID = "smid";
		public const string INITIAL_CASH = "initialCash";
		public const string PERCENT = "percent";
		public const string SPINS = "spins";
		public const string AMOUNT = "amount";
		public const string LAST_UPDATED = "lastUpdated";
		
		public Jackpot_JackpotDefCodec ()
			: base ("jackpotDef", typeof (Jackpot_JackpotDef))
		{
		}

		/// <summary>
		/// Every field is required, and the .Value unwraps throw if getInt or getLong yield no
		/// value, so a partial jackpotDef fails to decode.
		/// </summary>
		public override void decode (JsonObject json, object obj)
		{
			Jackpot_JackpotDef msg = (Jackpot_JackpotDef)obj;
			msg.Smid = json.getString (SMID, true);
			msg.InitialCash = json.getInt (INITIAL_CASH, true).Value;
			// Percent and Amount are carried as strings, unlike the numeric fields around them.
			msg.Percent = json.getString (PERCENT, true);
			msg.Spins = json.getInt (SPINS, true).Value;
			msg.Amount = json.getString (AMOUNT, true);
			msg.LastUpdated = json.getLong (LAST_UPDATED, true).Value;
			msg.Json = json;
		}

		/// <summary>
		/// All six keys are always written, matching the required reads in decode.
		/// </summary>
		public override void encode (object obj, JsonObject json)
		{
			Jackpot_JackpotDef msg = (Jackpot_JackpotDef)obj;
			json.putString (SMID, msg.Smid);
			json.putInt (INITIAL_CASH, msg.InitialCash);
			json.putString (PERCENT, msg.Percent);
			json.putInt (SPINS, msg.Spins);
			json.putString (AMOUNT, msg.Amount);
			json.putLong (LAST_UPDATED, msg.LastUpdated);
		}
	}
}
