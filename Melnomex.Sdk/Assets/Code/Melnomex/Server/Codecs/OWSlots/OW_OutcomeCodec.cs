/*
 * Converts an OW_Outcome to and from a JsonObject, with one key constant per property. decode
 * casts the target to OW_Outcome and reads each key. It decodes the payout map and the optional
 * powerup payout list through the CodecSupport helpers, and only at the end stores the source JSON
 * on the object. encode writes the same keys back. Id, Desc and Payout are read with the required
 * flag and always written; the other keys are written only when their property is non-null.
 */
using System;
using Melnomex.Server.API;
using Melnomex.Server.API.OWSlots;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs.OWSlots
{
  /// <summary>
  /// CODEC for OW_Outcome
  /// </summary>
  public class OW_OutcomeCodec : CodecSupport
  {
    public OW_OutcomeCodec() : base("owslot.outcome", typeof(OW_Outcome)) {}

    #region IObjectCodec implementation
    
    /// <summary>
    /// obj must already be an OW_Outcome, or the cast throws InvalidCastException. Id is read with
    /// .Value, which throws InvalidOperationException if the getter returns null, so nothing after
    /// it is read.
    /// </summary>
    public override void decode(JsonObject json, System.Object obj) {
      OW_Outcome res = (OW_Outcome) obj;
      // Decode OW_Outcome object
      res.Id = json.getInt(ID, true).Value;
      res.Desc = json.getString(DESC, true);
      // Tile and Times are stored without .Value, so a null result from the getter is kept as null
      // instead of throwing.
      res.Tile = json.getInt(TILE, false);
      res.Times = json.getInt(TIMES, false);
      // Payout is mandatory: an absent key and an explicit JSON null both end in the exception
      // below, before any later field is read.
      if (json.has(PAYOUT) && json.get(PAYOUT, false) != null) {
        res.Payout = decodeMap<int>(json, PAYOUT, typeof(int), true);
      } else {
        throw new System.Exception("Missing required value in encoding: OW_Outcome.Payout");
      }
      if (json.has(POWERUP_PAYOUT) && json.get(POWERUP_PAYOUT, false) != null) {
        res.PowerupPayout = decodeList<Melnomex.Server.API.Powerup_Payout>(json, POWERUP_PAYOUT, typeof(Melnomex.Server.API.Powerup_Payout), true);
      }
      res.Line = json.getInt(LINE, false);
      res.IsJackpot = json.getBoolean(IS_JACKPOT, false);
      res.IsReverse = json.getBoolean(IS_REVERSE, false);
      
      // Assigned last, so an object whose decode threw partway never gets its Json set.
      res.Json = json;
    }

    public override void encode(System.Object obj, JsonObject json) {
      OW_Outcome res = (OW_Outcome) obj;
      // OW_Outcome object
      json.putInt(ID, res.Id);
      json.putString(DESC, res.Desc);
      // Optional values are skipped when null, so the output has no key at all for them.
      if (res.Tile != null) {
        json.putInt(TILE, res.Tile);
      }
      if (res.Times != null) {
        json.putInt(TIMES, res.Times);
      }
      // Mirrors the decode rule: a null Payout aborts encoding, and any keys already put stay in
      // json.
      if (res.Payout != null) {
        json.put(PAYOUT, encodeMap<int>(res.Payout, typeof(int)));
      } else {
        throw new System.Exception("Property cannot be non-null: OW_Outcome.Payout");
      }
      if (res.PowerupPayout != null) {
        json.put(POWERUP_PAYOUT, encodeList<Melnomex.Server.API.Powerup_Payout>(res.PowerupPayout, typeof(Melnomex.Server.API.Powerup_Payout)));
      }
      if (res.Line != null) {
        json.putInt(LINE, res.Line);
      }
      if (res.IsJackpot != null) {
        json.putBoolean(IS_JACKPOT, res.IsJackpot);
      }
      if (res.IsReverse != null) {
        json.putBoolean(IS_REVERSE, res.IsReverse);
      }
    }
    
    #endregion // IObjectCodec implementation
    
    #region fields
    
    public const string ID = "id";
    
    public const string DESC = "desc";
    
    public const string TILE = "tile";
    
    public const string TIMES = "times";
    
    public const string PAYOUT = "payout";
    
    public const string POWERUP_PAYOUT = "pupPayout";
    
    public const string LINE = "line";
    
    public const string IS_JACKPOT = "isJackpot";

    public const string IS_REVERSE = "isReverse";
    
    #endregion // Fields
  }
}
