using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
    /// <summary>
    /// Handles UserItemsResponse, which carries RTPBody fields in the same JSON object as gid and
    /// items.
    /// </summary>
    public class UserItemsResponseCodec : CodecSupport
    {
        public const string GID = "gid";
        public const string ITEMS = "items";
        
        public UserItemsResponseCodec() : base("collection.useRItems", typeof(UserItemsResponse))
        {}

        public override void decode(JsonObject json, System.Object obj)
        {
            // The RTPBody fields are decoded into this same object first, so the base part is
            // filled before the subclass fields.
            factory.decode(json, typeof(RTPBody), obj);
            UserItemsResponse a = (UserItemsResponse) obj;
            a.Gid = (string) json.getString("gid", true);

            if (json.has("items") && json.get("items") != null) {
                // Map values are decoded as int. A missing or null items key throws after Gid has
                // already been set.
                a.Items = decodeMap<System.Int32>(json, "items", typeof(int), true);
            }
            else {
                throw new Exception("Missing required value in encoding: UserItemsResponse.Items");
            }

            a.Json = json;
        }

        public override void encode(System.Object obj, JsonObject json)
        {
            // The base RTPBody keys go into the same json before gid and items are added.
            factory.encode(obj, typeof(RTPBody), json);
            UserItemsResponse a = (UserItemsResponse) obj;

            json.putString("gid", a.Gid);

            if (a.Items != null) {
                // Items must be non-null, or encode throws after gid has already been written.
                json.put("items", encodeMap<System.Int32>(a.Items, typeof(int)));
            } else {
                throw new Exception("Property cannot be non-null: UserItemsResponse.Items");
            }
        }
    }
}
