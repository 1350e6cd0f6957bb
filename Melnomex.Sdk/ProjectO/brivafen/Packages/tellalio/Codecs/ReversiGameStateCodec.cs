/*
 * Handles ReversiGameState, tag "r.gameState", which wraps a whole ReversiGameInfo under
 * "gameState". Both directions go through the factory for the nested object, so its layout is
 * whatever the ReversiGameInfo type maps to. The child is required in both directions and throws
 * when missing or null.
 */
using System;
using Melnomex.Server;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    public class ReversiGameStateCodec : CodecSupport {


  public const string GAME_STATE = "gameState";

  public ReversiGameStateCodec()
  : base("r.gameState", typeof(ReversiGameState))
  {}


  public override void decode(JsonObject json, object obj)
  {
    factory.decode(json, typeof(RTPBody), obj);
      ReversiGameState _obj = (ReversiGameState)obj;

      if (json.has(GAME_STATE) && json.get(GAME_STATE) != null)
      {
        // getChild hands the nested json to the factory, which returns a ReversiGameInfo that is
        // cast here. A result of another type would throw InvalidCastException.
        _obj.GameState = (ReversiGameInfo)getFactory().decode(
          json.getChild(GAME_STATE), typeof(ReversiGameInfo)
        );
      }
      else
      {
        throw new Exception("Missing required field in encoding: ReversiGameState.GameState");
      }

      _obj.Json = json;
    }


    public override void encode(object obj, JsonObject json)
    {
    factory.encode(obj, typeof(RTPBody), json);
      ReversiGameState _obj = (ReversiGameState)obj;

  
      if (_obj.GameState != null)
      {
        json.put(GAME_STATE, getFactory().encode(_obj.GameState, typeof(ReversiGameInfo)));
      }
      else
      {
        throw new Exception("Property cannot be non-null: ReversiGameState.GameState");
      }
  
    }
  }
}
