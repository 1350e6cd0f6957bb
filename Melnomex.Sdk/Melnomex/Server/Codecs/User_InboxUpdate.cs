using System;
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs {
    /// <summary>
    /// Body for "user.inboxUpdate". The RTPBody fields come first, then a required message object.
    /// </summary>
    public class User_InboxUpdateCodec : CodecSupport {
        // Constants:
        public const string MESSAGE = "message";

        // Constructor:
        public User_InboxUpdateCodec() : base("user.inboxUpdate", typeof(User_InboxUpdate)) { }

        // Decode method:
        public override void decode(JsonObject json, Object obj) {
            // Decode Base Type
            factory.decode(json, typeof(RTPBody), obj);

            User_InboxUpdate b = (User_InboxUpdate) obj;

            // Check if "message" value exists and is not null.
            if (json.has(MESSAGE) && json.get(MESSAGE) != null) {

                // Decode Message:
                b.Message = (Inbox_Message) getFactory().decode(json.getChild(MESSAGE), typeof(Inbox_Message));

            } else {
                // The message must be present and not JSON null; the RTPBody fields are already
                // set when this throws.
                throw new System.Exception("Missing required field in encoding: User_InboxUpdate.Message");
            }


            // Record JSON data
            b.Json = json;
        }

        // Encode Method:
        public override void encode(Object obj, JsonObject json) {
            // Encode Base Type
            factory.encode(obj, typeof(RTPBody), json);

            User_InboxUpdate b = (User_InboxUpdate) obj;

            // Encode Message:
            if (b.Message != null) {
                // Encoded through the factory as Inbox_Message, nested as a child object.
                json.put(MESSAGE, getFactory().encode(b.Message, typeof(Inbox_Message)));
            } else {
                throw new System.Exception("Property cannot be non-null: User_InboxUpdate.Message");
            }
        }
    }
}
