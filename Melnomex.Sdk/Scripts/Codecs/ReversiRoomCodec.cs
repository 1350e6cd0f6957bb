using System.Collections.Generic;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Maps ReversiRoom to and from JSON. On encode, every field except State and Spectators is
	/// left out when it is null.
	/// </summary>
	public class ReversiRoomCodec : CodecSupport
	{
		public const string CID = "cid";
		public const string CREATOR = "creator";
		public const string CREATED = "created";
		public const string LAST_UPDATED = "lastUpdated";
		public const string STATE = "state";
		public const string BLACK = "black";
		public const string WHITE = "white";
		public const string SPECTATORS = "spectators";
		
		public ReversiRoomCodec() : base("r.room", typeof(ReversiRoom))
		{
		}

        public override void decode(JsonObject json, object obj)
        {
            ReversiRoom targetObject = (ReversiRoom) obj;
            
            targetObject.Cid = json.getString(CID, false);
            targetObject.Creator = json.getString(CREATOR, false);
            targetObject.Created = json.getLong(CREATED, false);
            targetObject.LastUpdated = json.getLong(LAST_UPDATED, false);
            // State is a non-nullable int, so .Value throws InvalidOperationException if getInt
            // returns null.
            targetObject.State = json.getInt(STATE, true).Value;
            targetObject.Black = json.getString(BLACK, false);
            targetObject.White = json.getString(WHITE, false);
            // Spectators is required. An absent key or a null value throws here, after the earlier
            // fields have already been assigned.
            if (json.has(SPECTATORS) && json.get(SPECTATORS, false) != null)
            {
                targetObject.Spectators = (List<object>) json.get(SPECTATORS, false);
            }
            else
            {
                throw new System.Exception("Missing required value in encoding: ReversiRoom.Spectators");
            }
            targetObject.Json = json;
        }

		public override void encode(object obj, JsonObject json) {
			ReversiRoom targetObject = (ReversiRoom) obj;

            if (targetObject.Cid != null) {
                json.putString(CID, targetObject.Cid);
            }
            if (targetObject.Creator != null) {
                json.putString(CREATOR, targetObject.Creator);
            }
            if (targetObject.Created.HasValue) {
                json.putLong(CREATED, targetObject.Created);
            }
            if (targetObject.LastUpdated.HasValue) {
                json.putLong(LAST_UPDATED, targetObject.LastUpdated);
            }
            json.putInt(STATE, targetObject.State);
            if (targetObject.Black != null) {
                json.putString(BLACK, targetObject.Black);
            }
            if (targetObject.White != null) {
                json.putString(WHITE, targetObject.White);
            }
            // Written without a null check, unlike the optional fields above.
            json.put(SPECTATORS, targetObject.Spectators);
		}
	}
}
