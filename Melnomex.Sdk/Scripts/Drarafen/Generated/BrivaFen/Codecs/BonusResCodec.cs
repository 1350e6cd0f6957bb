using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Codec for "bonusRes". It holds a list of BonusAward entries plus three scalar fields.
	/// </summary>
	public class BonusResCodec : CodecSupport
	{
		public const string VALUES = "values";
		public const string VIEW = "view";
		public const string CNT = "cnt";
		public const string PICK = "pick";

		public BonusResCodec() : base ( "bonusRes", typeof ( BonusRes ) )
		{

		}


		public override void decode ( JsonObject json, object obj )
		{
			BonusRes output = (BonusRes) obj;
			// Values is checked before the scalars are read. If it is missing or null, the
			// exception leaves View, Cnt and Pick unassigned on the output object.
			if ( json.has ( VALUES ) && json.get ( VALUES, false ) != null)
			{
				// The list elements are decoded into BonusAward instances rather than kept as raw
				// objects.
				output.Values = this.decodeList<BonusAward>(json, VALUES, typeof(BonusAward), true);
			}
				else
			{
				throw new Exception ( "Missing required value in encoding: BonusRes.Values" );
			}
			output.View = (string)json.getString(VIEW, true);
			output.Cnt = (int)json.getInt(CNT, true);
			output.Pick = (int)json.getInt(PICK, true);
			output.Json = json;
		}

		public override void encode ( object obj, JsonObject json )
		{
			BonusRes input = (BonusRes) obj;
			// Encode applies the same rule. A null Values throws before anything has been written
			// to json.
			if ( input.Values != null )
			{
				json.put(VALUES, this.encodeList<BonusAward>(input.Values, typeof(BonusAward)));
			}
				else
			{
				throw new Exception ( "Property cannot be non-null: BonusRes.Values" );
			}
			json.putString(VIEW, input.View);
			json.putInt(CNT, input.Cnt);
			json.putInt(PICK, input.Pick);
		}
	}
}
