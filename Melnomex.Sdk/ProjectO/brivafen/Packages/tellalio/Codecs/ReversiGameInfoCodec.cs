/*
 * Handles ReversiGameInfo, tag "r.gameInfo". It holds an integer state, the optional strings
 * winner, whoseMove, board, white and black, and a raw spectator list. ReversiGameStateCodec
 * decodes and encodes its "gameState" child as this type, so a change here also changes that
 * message's nested object.
 */
using System;
using System.Collections.Generic;
using Melnomex.Server;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    public class ReversiGameInfoCodec : CodecSupport {


  public const string STATE = "state";
  public const string WINNER = "winner";
  public const string WHOSE_MOVE = "whoseMove";
  public const string BOARD = "board";
  public const string WHITE = "white";
  public const string BLACK = "black";
  public const string SPECTATORS = "spectators";

  public ReversiGameInfoCodec()
  : base("r.gameInfo", typeof(ReversiGameInfo))
  {}


  public override void decode(JsonObject json, object obj)
  {
    factory.decode(json, typeof(RTPBody), obj);
      ReversiGameInfo _obj = (ReversiGameInfo)obj;

      // .Value throws when "state" is missing, and state is the one required scalar.
      _obj.State = json.getInt(STATE, true).Value;
      // These five strings are read without the required flag, so absent keys leave them null and
      // encode omits them.
      _obj.Winner = json.getString(WINNER);
      _obj.WhoseMove = json.getString(WHOSE_MOVE);
      _obj.Board = json.getString(BOARD);
      _obj.White = json.getString(WHITE);
      _obj.Black = json.getString(BLACK);
      // Spectators is required: an absent or null value throws, and a value that is not a
      // List<object> throws InvalidCastException at the cast.
      if (json.has(SPECTATORS) && json.get(SPECTATORS) != null)
      {
        _obj.Spectators = (List<object>)json.get(SPECTATORS);
      }
      else
      {
        throw new Exception("Missing required value in encoding: ReversiGameInfo.Spectators");
      }

      _obj.Json = json;
    }


    public override void encode(object obj, JsonObject json)
    {
    factory.encode(obj, typeof(RTPBody), json);
      ReversiGameInfo _obj = (ReversiGameInfo)obj;

  
      json.putInt(STATE, _obj.State);
  
  
      if (_obj.Winner != null)
      {
        json.putString(WINNER, _obj.Winner);
      }
  
  
      if (_obj.WhoseMove != null)
      {
        json.putString(WHOSE_MOVE, _obj.WhoseMove);
      }
  
  
      if (_obj.Board != null)
      {
        json.putString(BOARD, _obj.Board);
      }
  
  
      if (_obj.White != null)
      {
        json.putString(WHITE, _obj.White);
      }
  
  
      if (_obj.Black != null)
      {
        json.putString(BLACK, _obj.Black);
      }
  
  
      json.put(SPECTATORS, _obj.Spectators);
  
    }
  }
}
