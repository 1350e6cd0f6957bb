/*
 * Handles RTPHeader, tag "rhdr", as an open bag of properties rather than fixed fields. Decode
 * copies every top-level json key into Props, and encode writes each Props entry back as a key.
 */
using System.Collections.Generic;
using Melnomex.Server;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    public class RTPHeaderCodec : CodecSupport {



  public RTPHeaderCodec()
  : base("rhdr", typeof(RTPHeader))
  {}


  public override void decode(JsonObject json, object obj)
  {
      RTPHeader _obj = (RTPHeader)obj;



      Dictionary<string,object> map = json.getValue();
      foreach(string key in map.Keys)
      {
      
        // "_t" is skipped on both sides, so it never lands in Props and is never written from it.
        if (key == "_t") { continue; }
        // Props must already exist on the object, and a key already present is overwritten.
        _obj.Props[key] = map[key];
      }

      _obj.Json = json;
    }


    public override void encode(object obj, JsonObject json)
    {
      RTPHeader _obj = (RTPHeader)obj;

  
    foreach(KeyValuePair<string,object> entry in _obj.Props)
    {

        if (entry.Key == "_t") { continue; }
        json.put((string)(entry.Key), entry.Value);
    }
    }
  }
}
