/*
 * Converts an OW_SlotTile to and from JSON. Aid is the only value read with the required flag. The
 * _id string, the three flags, the bonus count and a loose props dictionary are read as optional.
 * encode leaves out null optional values, except props.
 */
using System;
using System.Collections.Generic;
using Melnomex.Server.API;
using Melnomex.Server.API.OWSlots;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs.OWSlots
{
  /// <summary>
  /// CODEC for OW_SlotTile
  /// </summary>
  public class OW_SlotTileCodec : CodecSupport
  {
    public OW_SlotTileCodec() : base("owslot.tile", typeof(OW_SlotTile)) {}

    #region IObjectCodec implementation
    
    public override void decode(JsonObject json, System.Object obj) {
      OW_SlotTile res = (OW_SlotTile) obj;
      // Decode OW_SlotTile object
      res.Id = json.getString(ID, false);
      res.Aid = json.getString(AID, true);
      // IsWild, IsBonus, IsScatter and BonusCount are stored without .Value, so a null result
      // stays null instead of becoming false or zero.
      res.IsWild = json.getBoolean(IS_WILD, false);
      res.IsBonus = json.getBoolean(IS_BONUS, false);
      res.IsScatter = json.getBoolean(IS_SCATTER, false);
      res.BonusCount = json.getInt(BONUS_COUNT, false);
      // A null from get casts to null, while a value of any type other than Dictionary<string,
      // object> throws InvalidCastException.
      res.Props = (Dictionary<string, System.Object>) json.get(PROPS, false);
      res.Json = json;
    }

    public override void encode(System.Object obj, JsonObject json) {
      OW_SlotTile res = (OW_SlotTile) obj;
      // OW_SlotTile object
      if (res.Id != null) {
        json.putString(ID, res.Id);
      }
      json.putString(AID, res.Aid);
      if (res.IsWild != null) {
        json.putBoolean(IS_WILD, res.IsWild);
      }
      if (res.IsBonus != null) {
        json.putBoolean(IS_BONUS, res.IsBonus);
      }
      if (res.IsScatter != null) {
        json.putBoolean(IS_SCATTER, res.IsScatter);
      }
      if (res.BonusCount != null) {
        json.putInt(BONUS_COUNT, res.BonusCount);
      }
      // Props is passed to json.put whether or not it is null.
      json.put(PROPS, res.Props);
    }
    
    #endregion // IObjectCodec implementation
    
    #region fields
    
    public const string ID = "_id";
    
    public const string AID = "aid";
    
    public const string IS_WILD = "isWild";
    
    public const string IS_BONUS = "isBonus";
    
    public const string IS_SCATTER = "isScatter";
    
    public const string BONUS_COUNT = "bonusCount";
    
    public const string PROPS = "props";
    
    #endregion // Fields
  }
}
