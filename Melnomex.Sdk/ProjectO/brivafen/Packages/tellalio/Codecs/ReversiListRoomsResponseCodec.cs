/*
 * Handles ReversiListRoomsResponse, tag "rm.rooms". After the RTPBody step it handles a required
 * "rooms" map whose values are ReversiRoom objects, passed entry by entry through decodeMap and
 * encodeMap. A missing or null map throws on decode, and a null Rooms property throws on encode.
 */
using System;
using Melnomex.Server;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    public class ReversiListRoomsResponseCodec : CodecSupport {


  public const string ROOMS = "rooms";

  public ReversiListRoomsResponseCodec()
  : base("rm.rooms", typeof(ReversiListRoomsResponse))
  {}


  public override void decode(JsonObject json, object obj)
  {
    factory.decode(json, typeof(RTPBody), obj);
      ReversiListRoomsResponse _obj = (ReversiListRoomsResponse)obj;

      // A key that is present with a null value is treated as missing.
      if (json.has(ROOMS) && json.get(ROOMS) != null)
      {
        _obj.Rooms = this.decodeMap<ReversiRoom>(
            json, ROOMS, typeof(ReversiRoom), true
        );
      }
      else
      {
        throw new Exception("Missing required value in encoding: ReversiListRoomsResponse.Rooms");
      }

      _obj.Json = json;
    }


    public override void encode(object obj, JsonObject json)
    {
    factory.encode(obj, typeof(RTPBody), json);
      ReversiListRoomsResponse _obj = (ReversiListRoomsResponse)obj;

  
      if (_obj.Rooms != null)
      {
        json.put(
          ROOMS, this.encodeMap<ReversiRoom>(_obj.Rooms, typeof(ReversiRoom))
        );
      }
      else
      {
        throw new Exception("Property cannot be non-null: ReversiListRoomsResponse.Rooms");
      }
  
    }
  }
}
