/*
 * Acts as a registry that looks up codecs two ways, by JSON "_t" tag and by exact CLR type. The
 * constructor registers one codec per Autogen entry and then the two message codecs. Registering
 * also hands each codec this factory, so nested values recurse through the same lookups. Decoding
 * chooses a codec by tag or by declared type; encoding chooses by the given type or the object's
 * runtime type.
 */
using System;
using System.Collections.Generic;

using Melnomex.Server.API;
using Melnomex.Server.Codecs;

namespace Melnomex.Server.Util
{
    public class CodecFactory
    {
        /// <summary>
        /// This can be replaced to send the factory's debug and warning output somewhere other than
        /// the console.
        /// </summary>
        public Action<string> Log = delegate (string msg) {
            Console.WriteLine (msg);
        };
        
        /// <summary>
        /// A later registration under the same key replaces the earlier one, after a warning is
        /// logged.
        /// </summary>
        protected Dictionary<string, Codec> codecsByJsonType = new Dictionary<string, Codec> ();
        protected Dictionary<Type, Codec> codecsByObjectType = new Dictionary<Type, Codec> ();
        
        public CodecFactory ()
        {
            foreach (KeyValuePair<String,AutogenEntry> p in Autogen.Types) {
                AutogenEntry e = p.Value;
                Type type = e.Codec;
                // Each Autogen codec type needs a public parameterless constructor and must
                // implement Codec.
                Codec c = (Codec)Activator.CreateInstance (type);
                register (c);
            }
            // These come after the Autogen codecs, so they win over any Autogen codec that uses
            // the same tag or object type.
            register (new OWMessage_Codec ());
            register (new RTPMessage_Codec ());
        }
        
        public bool Debug { get; set; }
        
        public void register (Codec codec)
        {
            if (Debug) {
                Log ("CodecFactory.register (jsonType=" + codec.getJsonType () + ", objectType=" + codec.getObjectType () + ")");
            }
            if (codecsByJsonType.ContainsKey (codec.getJsonType ())) {
                Log ("WARNING: Factory already contains codec for JsonType: " + codec.getJsonType ());
            }
            codecsByJsonType [codec.getJsonType ()] = codec;
            if (codecsByObjectType.ContainsKey (codec.getObjectType ())) {
                Log ("WARNING: Factory already contains codec for ObjectType: " + codec.getObjectType ());
            }
            codecsByObjectType [codec.getObjectType ()] = codec;
            // Without this back-reference, the codec's map and list helpers would have no factory
            // to recurse into.
            codec.setFactory (this);
        }
        
        public void dump () {
            Log ("CodecFactory");
            foreach (KeyValuePair<string,Codec> p in codecsByJsonType) {
                Log ("  '" + p.Key + "' -> " + p.Value);
            }
            foreach (KeyValuePair<Type,Codec> p in codecsByObjectType) {
                Log ("  '" + p.Key + "' -> " + p.Value);
            }
        }
        
        
        /// <summary>
        /// Fills an existing instance instead of creating one. For an unregistered type, the
        /// dictionary indexer throws KeyNotFoundException.
        /// </summary>
        public object decode (JsonObject json, Type objectType, object obj)
        {
            Codec c = codecsByObjectType [objectType];
            if(c == null) {
                throw new Exception ("No registered codec for object type: " + objectType);
            }
            c.decode (json, obj);
            return obj;
        }
        
        /// <summary>
        /// Abstract types are resolved through the json's required "_t" tag. Concrete types must be
        /// registered exactly, so a subclass of a registered type is not found. The chosen codec
        /// then checks the tag again.
        /// </summary>
        public object decode (JsonObject json, Type objectType)
        {
            if (json == null) {
                throw new Exception ("Cannot decode null.");
            }
            if(objectType == null) {
                throw new Exception ("Object type must be specified.");
            }
            
            if (Debug) {
                Log ("CodecFactory.decode (\n  json=" + json + "\n  objectType=" + objectType + "\n)");
            }

            Codec codec = null;
            
            if (objectType.IsAbstract) {
                string jsonType = json.getString("_t", true);
                // An unknown tag makes the indexer throw KeyNotFoundException.
                codec = codecsByJsonType [jsonType];
            } else if (codecsByObjectType.ContainsKey (objectType)) {
                codec = codecsByObjectType [objectType];
            } else {
                throw new Exception ("No registered codec for object type: " + objectType);
            }

            return codec.decode (json);
        }
        
        /// <summary>
        /// An explicit jsonType only chooses the codec. The codec still compares the json's own
        /// "_t" and throws on a mismatch.
        /// </summary>
        public object decode (JsonObject json, string jsonType = null)
        {
            if (json == null) {
                throw new Exception ("Cannot decode null.");
            }
            
            if (jsonType == null) {
                jsonType = json.getString ("_t", true);
            }
            
            if (Debug) {
                Log ("CodecFactory.decode (\n  json=" + json + "\n  jsonType=" + jsonType + "\n)");
            }
            if (!codecsByJsonType.ContainsKey (jsonType)) {
                throw new Exception ("No registered codec for JSON type: " + jsonType);
            }
            
            Codec codec = codecsByJsonType [jsonType];

            return codec.decode (json);
        }

        public void encode (object obj, Type objectType, JsonObject json)
        {
            Codec c = codecsByObjectType [objectType];
            if(c == null) {
                throw new Exception ("No registered codec for object type: " + objectType);
            }
            c.encode (obj, json);
        }

        /// <summary>
        /// By default the lookup uses the exact runtime type, so only types with their own
        /// registered codec can be encoded.
        /// </summary>
        public JsonObject encode (object obj, Type objectType = null)
        {
            if (obj == null) {
                throw new Exception ("Cannot encode null.");
            }
            if(objectType == null) {
                objectType = obj.GetType ();
            }
            if (Debug) {
                Log ("CodecFactory.encode (" + objectType + ")");
            }
            if (!codecsByObjectType.ContainsKey (objectType)) {
                throw new Exception ("No registered codec for object type: " + objectType);
            }
            
            Codec codec = codecsByObjectType [objectType];
            return codec.encode (obj);
        }
        
        /// <summary>
        /// Returns true when a codec is registered for the json's "_t" tag. RTPMessage_Codec uses
        /// this to tell known bodies from custom ones.
        /// </summary>
        public bool canDecode (JsonObject json)
        {
            string jsonType = json.getString ("_t", true);
            return codecsByJsonType.ContainsKey (jsonType);
        }
        
        /// <summary>
        /// Matches the exact runtime type only.
        /// </summary>
        public bool canEncode (object toEncode)
        {
            if (toEncode == null) {
                return false;
            }
            Type type = toEncode.GetType ();
            return codecsByObjectType.ContainsKey (type);
        }
    }
}
