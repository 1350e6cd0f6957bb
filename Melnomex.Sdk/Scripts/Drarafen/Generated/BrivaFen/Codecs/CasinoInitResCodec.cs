using System;
using System.Collections.Generic;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Codec for "casino.initRes". The keys vb, mb, ml and tr are short wire names, while the
	/// constants and properties use the longer names.
	/// </summary>
	public class CasinoInitResCodec : CodecSupport
	{
		public const string BALANCES = "balances";
		public const string BLOCKED = "blocked";
		public const string PREFS = "prefs";
		public const string CONFIG = "config";
		public const string VERSION = "version";
		public const string LOGIN = "login";
		public const string SPIN_WHEEL_BONUS = "spinWheelBonus";
		public const string TIMED_FIXED_BONUS = "timedFixedBonus";
		public const string FRIENDS_BONUS = "friendsBonus";
		public const string ALERT = "alert";
		public const string ABURL = "aburl";
		public const string ABMAP = "abmap";
		public const string VALID_BETS = "vb";
		public const string MAX_BETS = "mb";
		public const string MAX_LINES = "ml";
		public const string BIG_WIN_TRESHOLDS = "tr";
		public const string POWERUPS_DEFINITION = "pupsDef";
		public const string USER_PINS = "pins";

		public CasinoInitResCodec() : base ( "casino.initRes", typeof ( CasinoInitRes ) )
		{

		}


		/// <summary>
		/// Fields are read in the order below, and the first missing required one throws. That
		/// leaves the earlier fields assigned on the output and the later ones untouched.
		/// </summary>
		public override void decode ( JsonObject json, object obj )
		{
			CasinoInitRes output = (CasinoInitRes) obj;
			if ( json.has ( BALANCES ) && json.get ( BALANCES, false ) != null)
			{
				// Balances is a required map of long values.
				output.Balances = this.decodeMap<long>(json, BALANCES, typeof(long), true);
			}
				else
			{
				throw new Exception ( "Missing required value in encoding: CasinoInitRes.Balances" );
			}
						if ( json.has ( BLOCKED ) && json.get ( BLOCKED, false ) != null)
			{
				output.Blocked = (List<object>)json.get(BLOCKED, false);
			}
						// Prefs and Config are cast straight from the JSON with no presence check,
						// unlike the surrounding fields.
						output.Prefs = (Dictionary<string,object>)json.get(PREFS, false);
			output.Config = (Dictionary<string,object>)json.get(CONFIG, false);
			if ( json.has ( VERSION ) && json.get ( VERSION, false ) != null)
			{
				// Version and Login are nested objects decoded through the factory, and both are
				// required.
				output.Version = (OWVersion)this.getFactory().decode((JsonObject)json.getChild(VERSION), typeof(OWVersion));
			}
				else
			{
				throw new Exception ( "Missing required field in encoding: CasinoInitRes.Version" );
			}
						if ( json.has ( LOGIN ) && json.get ( LOGIN, false ) != null)
			{
				output.Login = (OW_LoginHistory)this.getFactory().decode((JsonObject)json.getChild(LOGIN), typeof(OW_LoginHistory));
			}
				else
			{
				throw new Exception ( "Missing required field in encoding: CasinoInitRes.Login" );
			}
						// The spin wheel, timed fixed and friends bonus blocks are optional. An
						// absent or null key leaves each property unchanged.
						if ( json.has ( SPIN_WHEEL_BONUS ) && json.get ( SPIN_WHEEL_BONUS, false ) != null)
			{
				output.SpinWheelBonus = (OW_SpinWheelBonusGame)this.getFactory().decode((JsonObject)json.getChild(SPIN_WHEEL_BONUS), typeof(OW_SpinWheelBonusGame));
			}
						if ( json.has ( TIMED_FIXED_BONUS ) && json.get ( TIMED_FIXED_BONUS, false ) != null)
			{
				output.TimedFixedBonus = (OW_TimedFixedBonusGame)this.getFactory().decode((JsonObject)json.getChild(TIMED_FIXED_BONUS), typeof(OW_TimedFixedBonusGame));
			}
						if ( json.has ( FRIENDS_BONUS ) && json.get ( FRIENDS_BONUS, false ) != null)
			{
				output.FriendsBonus = this.decodeMap<int>(json, FRIENDS_BONUS, typeof(int), true);
			}
						output.Alert = (string)json.getString(ALERT, false);
			// Aburl is read with the true flag, while Alert uses false.
			output.Aburl = (string)json.getString(ABURL, true);
			if ( json.has ( ABMAP ) && json.get ( ABMAP, false ) != null)
			{
				output.Abmap = this.decodeMap<int>(json, ABMAP, typeof(int), true);
			}
				else
			{
				throw new Exception ( "Missing required value in encoding: CasinoInitRes.Abmap" );
			}
						if ( json.has ( VALID_BETS ) && json.get ( VALID_BETS, false ) != null)
			{
				// ValidBets stays a raw, optional list. MaxBets and MaxLines are required and
				// decoded into typed elements.
				output.ValidBets = (List<object>)json.get(VALID_BETS, false);
			}
						if ( json.has ( MAX_BETS ) && json.get ( MAX_BETS, false ) != null)
			{
				output.MaxBets = this.decodeList<SKY_MaxBet>(json, MAX_BETS, typeof(SKY_MaxBet), true);
			}
				else
			{
				throw new Exception ( "Missing required value in encoding: CasinoInitRes.MaxBets" );
			}
						if ( json.has ( MAX_LINES ) && json.get ( MAX_LINES, false ) != null)
			{
				output.MaxLines = this.decodeList<SKY_MaxLine>(json, MAX_LINES, typeof(SKY_MaxLine), true);
			}
				else
			{
				throw new Exception ( "Missing required value in encoding: CasinoInitRes.MaxLines" );
			}
						if ( json.has ( BIG_WIN_TRESHOLDS ) && json.get ( BIG_WIN_TRESHOLDS, false ) != null)
			{
				// BigWinTresholds is a single optional object, despite the plural name.
				output.BigWinTresholds = (SKY_BigWinTreshold)this.getFactory().decode((JsonObject)json.getChild(BIG_WIN_TRESHOLDS), typeof(SKY_BigWinTreshold));
			}
						if ( json.has ( POWERUPS_DEFINITION ) && json.get ( POWERUPS_DEFINITION, false ) != null)
			{
				output.PowerupsDefinition = this.decodeList<Powerup_PowerupDef>(json, POWERUPS_DEFINITION, typeof(Powerup_PowerupDef), true);
			}
				else
			{
				throw new Exception ( "Missing required value in encoding: CasinoInitRes.PowerupsDefinition" );
			}
						// UserPins is a required int map, like Abmap.
						if ( json.has ( USER_PINS ) && json.get ( USER_PINS, false ) != null)
			{
				output.UserPins = this.decodeMap<int>(json, USER_PINS, typeof(int), true);
			}
				else
			{
				throw new Exception ( "Missing required value in encoding: CasinoInitRes.UserPins" );
			}
						output.Json = json;
		}

		public override void encode ( object obj, JsonObject json )
		{
			CasinoInitRes input = (CasinoInitRes) obj;
			// Encode uses the same required rules. A null Balances, Version or Login throws, and
			// null optional blocks are skipped.
			if ( input.Balances != null )
			{
				json.put(BALANCES, this.encodeMap<long>(input.Balances, typeof(long)));
			}
				else
			{
				throw new Exception ( "Property cannot be non-null: CasinoInitRes.Balances" );
			}
						if ( input.Blocked != null )
			{
				json.put ( BLOCKED, input.Blocked );
			}
						// Prefs and Config are put with no null check, which mirrors how decode
						// reads them.
						json.put ( PREFS, input.Prefs );
			json.put ( CONFIG, input.Config );
			if ( input.Version != null )
			{
				json.put(VERSION, this.getFactory().encode(input.Version, typeof(OWVersion)));
			}
				else
			{
				throw new Exception ( "Property cannot be non-null: CasinoInitRes.Version" );
			}
						if ( input.Login != null )
			{
				json.put(LOGIN, this.getFactory().encode(input.Login, typeof(OW_LoginHistory)));
			}
				else
			{
				throw new Exception ( "Property cannot be non-null: CasinoInitRes.Login" );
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
