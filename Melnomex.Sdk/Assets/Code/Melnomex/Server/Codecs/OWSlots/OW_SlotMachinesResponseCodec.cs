/*
 * Carries a list of OW_SlotMachineSummary entries under the machines key. The list is mandatory in
 * both directions: decode throws if the key is missing or null, and encode throws if the property
 * is null.
 */
using System;
using Melnomex.Server.API;
using Melnomex.Server.API.OWSlots;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs.OWSlots
{
  /// <summary>
  /// CODEC for OW_SlotMachinesResponse
  /// </summary>
  public class OW_SlotMachinesResponseCodec : CodecSupport
  {
    public OW_SlotMachinesResponseCodec() : base("owslot.machinesRes", typeof(OW_SlotMachinesResponse)) {}

    #region IObjectCodec implementation
    
    public override void decode(JsonObject json, System.Object obj) {
      OW_SlotMachinesResponse res = (OW_SlotMachinesResponse) obj;
      // Decode OW_SlotMachinesResponse object
      if (json.has(MACHINES) && json.get(MACHINES, false) != null) {
        // An empty array passes the presence test and goes to decodeList like any other array;
        // each element is decoded as an OW_SlotMachineSummary.
        res.Machines = decodeList<Melnomex.Server.API.OWSlots.OW_SlotMachineSummary>(json, MACHINES, typeof(Melnomex.Server.API.OWSlots.OW_SlotMachineSummary), true);
      } else {
        throw new System.Exception("Missing required value in encoding: OW_SlotMachinesResponse.Machines");
      }
      res.Json = json;
    }

    public override void encode(System.Object obj, JsonObject json) {
      OW_SlotMachinesResponse res = (OW_SlotMachinesResponse) obj;
      // OW_SlotMachinesResponse object
      if (res.Machines != null) {
        json.put(MACHINES, encodeList<Melnomex.Server.API.OWSlots.OW_SlotMachineSummary>(res.Machines, typeof(Melnomex.Server.API.OWSlots.OW_SlotMachineSummary)));
      } else {
        // machines is the only key, so nothing has been written to json when this exception is
        // thrown.
        throw new System.Exception("Property cannot be non-null: OW_SlotMachinesResponse.Machines");
      }
    }
    
    #endregion // IObjectCodec implementation
    
    #region fields
    
    public const string MACHINES = "machines";
    
    #endregion // Fields
  }
}
