/*
 * Wraps a slot machine and its tile map for transport. The nested machine object is handed to the
 * codec factory, and the tile map goes through the decodeMap and encodeMap helpers. Both parts are
 * optional in each direction.
 */
using System;
using Melnomex.Server.API;
using Melnomex.Server.API.OWSlots;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs.OWSlots
{
  /// <summary>
  /// CODEC for OW_SlotMachineResponse
  /// </summary>
  public class OW_SlotMachineResponseCodec : CodecSupport
  {
    public OW_SlotMachineResponseCodec() : base("owslot.machineRes", typeof(OW_SlotMachineResponse)) {}

    #region IObjectCodec implementation
    
    public override void decode(JsonObject json, System.Object obj) {
      OW_SlotMachineResponse res = (OW_SlotMachineResponse) obj;
      // Decode OW_SlotMachineResponse object
      if (json.has(MACHINE) && json.get(MACHINE, false) != null) {
        // getChild pulls out the machine sub-object and the factory decodes it as an
        // OW_SlotMachine; the result is cast back, so the factory must return that type.
        res.Machine = (OW_SlotMachine) getFactory().decode(json.getChild(MACHINE), typeof(Melnomex.Server.API.OWSlots.OW_SlotMachine));
      }
      if (json.has(TILES) && json.get(TILES, false) != null) {
        // Tiles is decoded as a map whose values are OW_SlotTile objects. If the key is absent or
        // null, the property is left untouched.
        res.Tiles = decodeMap<Melnomex.Server.API.OWSlots.OW_SlotTile>(json, TILES, typeof(Melnomex.Server.API.OWSlots.OW_SlotTile), true);
      }
      res.Json = json;
    }

    public override void encode(System.Object obj, JsonObject json) {
      OW_SlotMachineResponse res = (OW_SlotMachineResponse) obj;
      // OW_SlotMachineResponse object
      if (res.Machine != null) {
        // Mirrors decode: the factory produces the machine's JSON, which is stored under the
        // machine key.
        json.put(MACHINE, getFactory().encode(res.Machine, typeof(Melnomex.Server.API.OWSlots.OW_SlotMachine)));
      }
      if (res.Tiles != null) {
        json.put(TILES, encodeMap<Melnomex.Server.API.OWSlots.OW_SlotTile>(res.Tiles, typeof(Melnomex.Server.API.OWSlots.OW_SlotTile)));
      }
    }
    
    #endregion // IObjectCodec implementation
    
    #region fields
    
    public const string MACHINE = "machine";
    
    public const string TILES = "tiles";
    
    #endregion // Fields
  }
}
