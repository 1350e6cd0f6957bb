using System;
using System.Collections.Generic;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
    public class UserGiftCodec : CodecSupport
    {
        /// <summary>
        /// Only this key carries a leading underscore, and decode and encode repeat it as a
        /// literal.
        /// </summary>
        public const string ID = "_id";
        public const string TO = "to";
        public const string FROM = "from";
        public const string TYPE = "type";
        public const string CONTENTS = "contents";
        public const string STATE = "state";
        public const string PROPS = "props";
        
        public UserGiftCodec() : base("ugift", typeof(UserGift))
        {}

        public override void decode(JsonObject json, System.Object obj)
        {
            UserGift a = (UserGift) obj;

            // Id is required and decoded by the factory as an OID. A missing or null _id throws
            // before any other field is set.
            if (json.has("_id") && json.get("_id") != null) {
                a.Id = (OID) getFactory().decode(json.getChild("_id"), typeof(OID));
            }
            else {
                throw new Exception("Missing required field in encoding: UserGift.Id");
            }
            // to, from and type are read with true. state is read with false and is the only field
            // encode can omit.
            a.To = (string) json.getString("to", true);
            a.From = (string) json.getString("from", true);
            a.Type = (string) json.getString("type", true);
            // contents and props are stored as parsed, with no per-entry conversion. Any value
            // other than a Dictionary<string, object> or null fails the cast.
            a.Contents = (Dictionary<string, System.Object>) json.get("contents");
            a.State = (string) json.getString("state", false);
            a.Props = (Dictionary<string, System.Object>) json.get("props");

            a.Json = json;
        }

        public override void encode(System.Object obj, JsonObject json)
        {
            UserGift a = (UserGift) obj;

            if (a.Id != null) {
                json.put("_id", getFactory().encode(a.Id, typeof(OID)));
            } else {
                throw new Exception("Property cannot be non-null: UserGift.Id");
            }
            // These three strings are passed to putString whatever they hold. Only state is
            // guarded by a null check.
            json.putString("to", a.To);
            json.putString("from", a.From);
            json.putString("type", a.Type);
            // contents and props are passed to put without a null check, unlike state.
            json.put("contents", a.Contents);
            if (a.State != null) {
                json.putString("state", a.State);
            }
            json.put("props", a.Props);
        }
    }
}
