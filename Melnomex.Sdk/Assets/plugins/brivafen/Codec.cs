/*
 * Provides the base for codecs that convert between objects and JsonObject trees tagged with a
 * "_t" type string. Public encode writes the tag and then hands off to the subclass to write
 * fields. Public decode checks the tag, creates an instance and lets the subclass fill it. The map
 * and list helpers recurse into nested values through the factory set by setFactory, so they work
 * only after CodecFactory.register has set it. The remaining helpers cast or convert lists of
 * primitives that have already been parsed.
 */
using System;
using System.Collections.Generic;

namespace Melnomex.Server.Util
{
    public abstract class CodecSupport : Codec
    {
        const bool Debug = false;
        /// <summary>
        /// This is the tag written to "_t" on encode and expected in "_t" on decode.
        /// </summary>
        protected string jsonType;
        protected Type objectType;
        /// <summary>
        /// This stays null until CodecFactory.register calls setFactory; every helper that reaches
        /// getFactory() depends on it.
        /// </summary>
        protected CodecFactory factory;

        public abstract void decode (JsonObject json, object obj);

        public abstract void encode (object obj, JsonObject json);

        public CodecSupport (string jsonType, Type objectType)
        {
            this.jsonType = jsonType;
            this.objectType = objectType;
        }

        public string getJsonType ()
        {
            return jsonType;
        }

        public Type getObjectType ()
        {
            return objectType;
        }

        public CodecFactory getFactory ()
        {
            return factory;
        }

        public void setFactory (CodecFactory factory)
        {
            this.factory = factory;
        }

        /// <summary>
        /// A missing "_t" only logs and decoding goes on, but a different tag throws. For example,
        /// with jsonType "msg", an input whose "_t" is "rmsg" throws "Type mismatch: rmsg != msg".
        /// </summary>
        public object decode (JsonObject json)
        {
            string jt = (string)json.get ("_t", false);
            if (jt != jsonType) {
                if (jt == null) {
                    Console.WriteLine ("Missing type on object: " + json);
                } else {
                    throw new Exception ("Type mismatch: " + jt + " != " + jsonType);
                }
            }

            // The object type needs a public parameterless constructor for
            // Activator.CreateInstance to succeed.
            object o = Activator.CreateInstance (objectType);
            decode (json, o);

            return o;
        }

        public JsonObject encode (object obj)
        {
            JsonObject json = new JsonObject ();
            // The tag is written before the subclass runs, so the subclass sees and could
            // overwrite "_t".
            json.putString ("_t", jsonType);
            encode (obj, json);
            return json;
        }

        /// <summary>
        /// Returns null when the key is absent, whatever the value of required. Base-type values go
        /// through Convert.ChangeType into T. Every other value must be a nested dictionary, which
        /// the factory decodes by the concrete type given.
        /// </summary>
        public Dictionary<string,T> decodeMap<T> (JsonObject json, string key, Type type, bool required = true)
        {
            if (json.has (key)) {
                Dictionary<string,T> map = new Dictionary<string, T> ();
                Dictionary<string,object> jsonMap = (Dictionary<string,object>)json.get (key, required);
                foreach (string k in jsonMap.Keys) {
                    object o = jsonMap [k];
                    
                    if (IsBaseType (type)) {
                        map [k] = (T) Convert.ChangeType (o, typeof (T));
                    } else {
                        Dictionary<string,object> nested = (Dictionary<string,object>)o;
                        JsonObject jsonNested = new JsonObject (nested);
                        T codedValue = (T)getFactory ().decode (jsonNested, type);
                        map [k] = codedValue;
                    }
                }
                return map;
            }
            return null;
        }

        /// <summary>
        /// Only these four types count as base types. Any other type, double included, takes the
        /// nested-object path in decodeMap and encodeMap.
        /// </summary>
        private bool IsBaseType (Type toCheck)
        {
            return  (toCheck == typeof(int)) ||
                    (toCheck == typeof(bool)) ||
                    (toCheck == typeof(string)) ||
                    (toCheck == typeof(long));
        }

        /// <summary>
        /// Base values are stored as they are. Other values are encoded through the factory's codec
        /// for type and unwrapped to raw dictionaries, so the result can be placed straight into a
        /// parent JsonObject.
        /// </summary>
        public Dictionary<string, object> encodeMap<T> (Dictionary<string,T> map, Type type)
        {
            Dictionary<string, object> jsonMap = new Dictionary<string, object> ();
            foreach (string k in map.Keys) {
                T o = map [k];
                if (IsBaseType (type)) {
                    jsonMap [k] = o;
                } else {
                    JsonObject jsonNested = getFactory ().encode (o, type);
                    Dictionary<string,object> nested = jsonNested.getValue ();
                    jsonMap [k] = nested;
                }
            }
            return jsonMap;
        }

        /// <summary>
        /// Every element must be a dictionary. For an abstract type, each element is decoded by its
        /// own "_t" tag, which allows mixed subclasses; for a concrete type, the element is decoded
        /// by that type. Returns null when the key is absent.
        /// </summary>
        public List<T> decodeList<T> (JsonObject json, string key, Type type, bool required = true)
        {
            if (json.has (key)) {
                List<T> l = new List<T> ();
                List<object> jsonL = (List<object>)json.get (key, required);
                foreach (object o in jsonL) {
                    Dictionary<string,object> jsonObject = (Dictionary<string,object>)o;
                    JsonObject js = new JsonObject (jsonObject);
                    T value;
                    if (type.IsAbstract) {
                        value = (T)getFactory ().decode (js);
                    } else {
                        value = (T)getFactory ().decode (js, type);
                    }
                    l.Add (value);
                }
                return l;
            }
            return null;
        }

        /// <summary>
        /// Each element is encoded with the codec registered for type, not for the element's
        /// runtime type.
        /// </summary>
        public List<Dictionary<string, object>> encodeList<T> (List<T> list, Type type)
        {
            List<Dictionary<string, object>> l = new List<Dictionary<string, object>> ();
            foreach (T o in list) {
                JsonObject json = getFactory ().encode (o, type);
                Dictionary<string, object> nested = json.getValue ();
                l.Add (nested);
            }
            return l;
        }

        /// <summary>
        /// Returns null when the value is missing or is not a List&lt;object&gt;, because of the as
        /// cast.
        /// </summary>
        public List<T> extractList<T>(JsonObject json, string key, bool required = true) {
            List<object> l = json.get (key, required) as List<object>;
            if (l != null) {
                return convertList<T> (l);
            }
            return null;
        }

        /// <summary>
        /// This is a plain cast with no numeric conversion, so a boxed long cannot become an int
        /// here (the cast throws InvalidCastException); use xformList for that.
        /// </summary>
        public List<T> convertList<T>(List<object> list) {
            List<T> l = new List<T> ();
            foreach (object o in list) {
                l.Add ((T)o);
            }
            return l;
        }

        public List<List<T>> extractListOfLists<T>(JsonObject json, string key, bool required = true) {
            List<object> l = json.get (key, required) as List<object>;
            if (l != null) {
                return convertListOfLists<T> (l);
            }
            return null;
        }

        /// <summary>
        /// Each inner element is expected to be a List&lt;object&gt;, which becomes its own typed
        /// list.
        /// </summary>
        public List<List<T>> convertListOfLists<T>(List<object> list) {
            List<List<T>> l = new List<List<T>> ();
            foreach (object o in list) {
                List<object> lo = o as List<object>;
                l.Add (convertList<T> (lo));
            }
            return l;
        }

        /// <summary>
        /// Produces text such as "Melnomex.Server.Codecs.OWMessage_Codec[_t=msg,
        /// type=Melnomex.Server.API.OWMessage]".
        /// </summary>
        public override string ToString () {
            string msg = "" + this.GetType() + "[";
            msg += "_t=" + jsonType;
            msg += ", type=" + objectType;
            msg += "]";
            return msg;
        }

        public void l (string msg) {
            Console.WriteLine (msg);
        }

        /// <summary>
        /// Converts each element with Convert.ChangeType. For example, a List&lt;long&gt; holding 3
        /// becomes a List&lt;int&gt; holding 3, and a value outside the target range throws
        /// OverflowException.
        /// </summary>
        public List<T2> xformList<T1,T2>(List<T1> orig) {
            List<T2> l = new List<T2> ();
            foreach (T1 o in orig) {
                T2 o2 = (T2) Convert.ChangeType (o, typeof (T2));
                l.Add (o2);
            }
            return l;
        }

        public List<List<T2>> xformListOfLists<T1,T2>(List<List<T1>> orig) {
            List<List<T2>> l = new List<List<T2>> ();
            foreach (List<T1> o in orig) {
                l.Add (xformList<T1,T2> (o));
            }
            return l;
        }

    }

}
