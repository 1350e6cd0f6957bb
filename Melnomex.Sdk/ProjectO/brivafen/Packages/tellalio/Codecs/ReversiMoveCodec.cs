/*
 * Handles ReversiMove, tag "r.move", which after the RTPBody step holds a required row and column
 * pair of integers, both written on every encode.
 */
using Melnomex.Server;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    public class ReversiMoveCodec : CodecSupport {


  public const string ROW = "row";
  public const string COL = "col";

  public ReversiMoveCodec()
  : base("r.move", typeof(ReversiMove))
  {}


  public override void decode(JsonObject json, object obj)
  {
    factory.decode(json, typeof(RTPBody), obj);
      ReversiMove _obj = (ReversiMove)obj;

      // .Value throws if either coordinate is missing, and the codec puts no range check on the
      // values.
      _obj.Row = json.getInt(ROW, true).Value;
      _obj.Col = json.getInt(COL, true).Value;

      _obj.Json = json;
    }


    public override void encode(object obj, JsonObject json)
    {
    factory.encode(obj, typeof(RTPBody), json);
      ReversiMove _obj = (ReversiMove)obj;

  
      json.putInt(ROW, _obj.Row);
  
  
      json.putInt(COL, _obj.Col);
  
    }
  }
}
