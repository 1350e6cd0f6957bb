/*
 * Provides codecs for the two envelope types. Each stores the header and body as child objects
 * under "header" and "body" and decodes those children through the factory by their own "_t" tags,
 * so any registered header or body subtype round-trips. The RTP codec also keeps bodies that have
 * no registered codec by wrapping the raw JSON in RTPCustom and writing it back on encode.
 */
using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
    public class OWMessage_Codec : CodecSupport
    {
        const string HEADER = "header";
        const string BODY = "body";

        public OWMessage_Codec () : base ("msg", typeof (OWMessage))
        {
        }

        public override void decode (JsonObject json, object obj)
        {
            OWMessage m = (OWMessage)obj;
            JsonObject header = json.getChild (HEADER);
            CodecFactory factory = getFactory ();
            // The header's concrete codec comes from its own tag. The cast fails if the decoded
            // object is not an OWHeader.
            m.Header = (OWHeader)factory.decode (header);
            JsonObject body = json.getChild (BODY);
            m.Body = (OWBody)factory.decode (body);
        }

        public override void encode (object obj, JsonObject json)
        {
            OWMessage m = (OWMessage)obj;
            CodecFactory factory = getFactory ();
            json.putJsonObject (HEADER, factory.encode (m.Header));
            json.putJsonObject (BODY, factory.encode (m.Body));
        }
    }

    public class RTPMessage_Codec : CodecSupport
    {
        const string HEADER = "header";
        const string BODY = "body";

        public RTPMessage_Codec () : base ("rmsg", typeof (Melnomex.RTP.RTPMessage))
        {
        }

        public override void decode (JsonObject json, object obj)
        {
            Melnomex.RTP.RTPMessage m = (Melnomex.RTP.RTPMessage)obj;
            JsonObject header = json.getChild (HEADER);
            CodecFactory factory = getFactory ();
            m.Header = (RTPHeader)factory.decode (header);

            JsonObject body = json.getChild (BODY);
            // An unrecognised body tag is kept as raw JSON instead of failing, so the body can be
            // re-emitted unchanged.
            if (factory.canDecode (body)) {
                m.Body = (OWBody)factory.decode (body);
            } else {
                m.Body = new Melnomex.RTP.RTPCustom (body);
            }
        }

        public override void encode (object obj, JsonObject json)
        {
            Melnomex.RTP.RTPMessage m = (Melnomex.RTP.RTPMessage)obj;
            CodecFactory factory = getFactory ();
            json.putJsonObject (HEADER, factory.encode (m.Header));

            // A body whose type is neither registered nor RTPCustom is left out, and the output
            // then has no "body" key.
            if (factory.canEncode (m.Body)) {
                json.putJsonObject (BODY, factory.encode (m.Body));
            } else if(m.Body.GetType() == typeof(Melnomex.RTP.RTPCustom)) {
                Melnomex.RTP.RTPCustom custom = m.Body as Melnomex.RTP.RTPCustom;
                json.putJsonObject (BODY, custom.encode ());
            }
        }
    }
}
