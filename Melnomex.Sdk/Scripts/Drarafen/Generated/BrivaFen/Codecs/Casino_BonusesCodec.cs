using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Codec for "casino.bonuses". Its four keys and their required and optional rules match the
	/// bonus fields of CasinoInitResCodec.
	/// </summary>
	public class Casino_BonusesCodec : CodecSupport
	{
		public const string LOGIN = "login";
		public const string SPIN_WHEEL_BONUS = "spinWheelBonus";
		public const string TIMED_FIXED_BONUS = "timedFixedBonus";
		public const string FRIENDS_BONUS = "friendsBonus";

		public Casino_BonusesCodec() : base ( "casino.bonuses", typeof ( Casino_Bonuses ) )
		{

		}


		public override void decode ( JsonObject json, object obj )
		{
			Casino_Bonuses output = (Casino_Bonuses) obj;
			// Login is the only required block. If it is missing or null, the exception is thrown
			// before any optional bonus block is read.
			if ( json.has ( LOGIN ) && json.get ( LOGIN, false ) != null)
			{
				output.Login = (OW_LoginHistory)this.getFactory().decode((JsonObject)json.getChild(LOGIN), typeof(OW_LoginHistory));
			}
				else
			{
				throw new Exception ( "Missing required field in encoding: Casino_Bonuses.Login" );
			}
						if ( json.has ( SPIN_WHEEL_BONUS ) && json.get ( SPIN_WHEEL_BONUS, false ) != null)
			{
				output.SpinWheelBonus = (OW_SpinWheelBonusGame)this.getFactory().decode((JsonObject)json.getChild(SPIN_WHEEL_BONUS), typeof(OW_SpinWheelBonusGame));
			}
						if ( json.has ( TIMED_FIXED_BONUS ) && json.get ( TIMED_FIXED_BONUS, false ) != null)
			{
				output.TimedFixedBonus = (OW_TimedFixedBonusGame)this.getFactory().decode((JsonObject)json.getChild(TIMED_FIXED_BONUS), typeof(OW_TimedFixedBonusGame));
			}
						// FriendsBonus is decoded as an int map only when the key is present and
						// non-null.
						if ( json.has ( FRIENDS_BONUS ) && json.get ( FRIENDS_BONUS, false ) != null)
			{
				output.FriendsBonus = this.decodeMap<int>(json, FRIENDS_BONUS, typeof(int), true);
			}
						output.Json = json;
		}

		public override void encode ( object obj, JsonObject json )
		{
			Casino_Bonuses input = (Casino_Bonuses) obj;
			// Login must be non-null to encode. The two bonus game blocks are written only when
			// set.
			if ( input.Login != null )
			{
				json.put(LOGIN, this.getFactory().encode(input.Login, typeof(OW_LoginHistory)));
			}
				else
			{
				throw new Exception ( "Property cannot be non-null: Casino_Bonuses.Login" );
			}
						if ( input.SpinWheelBonus != null )
			{
				json.put(SPIN_WHEEL_BONUS, this.getFactory().encode(input.SpinWheelBonus, typeof(OW_SpinWheelBonusGame)));
			}
						if ( input.TimedFixedBonus != null )
			{
				json.put(TIMED_FIXED_BONUS, this.getFactory().encode(input.TimedFixedBonus, typeof(OW_TimedFixedBonusGame)));
			}
						throw new NotImplementedException ( "Encode for FriendsBonus not implemented" );
		}
	}
}
