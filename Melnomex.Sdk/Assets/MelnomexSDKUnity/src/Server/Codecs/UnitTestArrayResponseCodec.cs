using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// Converts UnitTest_ArrayResponse to and from JSON. games1 is required in both directions, and
    /// games2 may be left out.
    /// </summary>
    public class UnitTest_ArrayResponseCodec : CodecSupport
    {
        public const string GAMES_1 = "games1";
        public const string GAMES_2 = "games2";
        
        public UnitTest_ArrayResponseCodec() : base("test.arrayRes", typeof(UnitTest_ArrayResponse))
        {}

        /// <summary>
        /// obj must be a UnitTest_ArrayResponse, or the cast throws InvalidCastException.
        /// </summary>
        public override void decode(JsonObject json, System.Object obj)
        {
            UnitTest_ArrayResponse a = (UnitTest_ArrayResponse) obj;

            // A games1 key that holds null is treated as missing and throws.
            if (json.has("games1") && json.get("games1") != null) {
                a.Games1 = decodeList<Game>(json, "games1", typeof(Game), true);
            }
            else {
                throw new Exception("Missing required value in encoding: UnitTest_ArrayResponse.Games1");
            }
            // If games2 is absent or null, Games2 keeps whatever value it already had.
            if (json.has("games2") && json.get("games2") != null) {
                a.Games2 = decodeList<Game>(json, "games2", typeof(Game), true);
            }

            // Reached only after games1 decodes, so a failed decode never sets Json.
            a.Json = json;
        }

        public override void encode(System.Object obj, JsonObject json)
        {
            UnitTest_ArrayResponse a = (UnitTest_ArrayResponse) obj;

            if (a.Games1 != null) {
                json.put("games1", encodeList(a.Games1, typeof(Game)));
            } else {
                throw new Exception("Property cannot be non-null: UnitTest_ArrayResponse.Games1");
            }
            if (a.Games2 != null) {
                json.put("games2", encodeList(a.Games2, typeof(Game)));
            }
        }
    }
}
