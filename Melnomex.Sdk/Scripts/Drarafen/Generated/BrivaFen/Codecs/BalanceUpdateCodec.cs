using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Codec for "balanceUpdate". All three fields are read with the same flag and written without
	/// null checks, so encode always emits every key.
	/// </summary>
	public class BalanceUpdateCodec : CodecSupport
	{
		public const string AMT = "amt";
		public const string CURRENCY = "currency";
		public const string NEW_BALANCE = "new_balance";

		public BalanceUpdateCodec() : base ( "balanceUpdate", typeof ( BalanceUpdate ) )
		{

		}


		public override void decode ( JsonObject json, object obj )
		{
			BalanceUpdate output = (BalanceUpdate) obj;
			output.Amt = (long)json.getLong(AMT, true);
			output.Currency = (string)json.getString(CURRENCY, true);
			output.NewBalance = (long)json.getLong(NEW_BALANCE, true);
			// The raw JSON is kept next to the typed fields.
			output.Json = json;
		}

		public override void encode ( object obj, JsonObject json )
		{
			BalanceUpdate input = (BalanceUpdate) obj;
			json.putLong(AMT, input.Amt);
			json.putString(CURRENCY, input.Currency);
			json.putLong(NEW_BALANCE, input.NewBalance);
		}
	}
}
