/*
 * Serves as the base for API objects, holding the "_t" tag and an optional JsonObject. ToString
 * writes "TypeName[_t=tag", lets the subclass append its fields through ParamString, and then
 * closes with "]". The static helpers format lists and dictionaries for those ParamString
 * implementations.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.API {
public abstract class OWObject
{
    public abstract void ParamString (StringBuilder builder);

    public OWObject (string _t) {
        this._t = _t;
    }

    /// <summary>
    /// Set once by the constructor; only subclasses can change it.
    /// </summary>
    public string _t { get; protected set;}

    public JsonObject Json { get; set; }

    public static string ListToString<T> (List<T> list) { return ListToString ((IList)list); }

    /// <summary>
    /// Strings are quoted, nulls are printed as null, and nested lists recurse. For example, the
    /// items "a", 1, null and a list holding 2 render as ["a", 1, null, [2]].
    /// </summary>
    public static string ListToString (IList list)
    {
        if (list == null) {
            return "null";
        }
        StringBuilder builder = new StringBuilder ();
        builder.Append ('[');
        int i = 0;
        foreach (object o in list) {
            if (i > 0) {
                builder.Append (", ");
            }
            if (o == null) {
                builder.Append ("null");
            } else if (o.GetType () == typeof(string)) {
                builder.Append ("\"" + o + "\"");
            } else {
                IList nested = o as IList;
                if (nested != null) {
                    builder.Append (ListToString (nested));
                } else {
                    builder.Append (o.ToString ());
                }
            }
            i++;
        }
        builder.Append (']');
        return builder.ToString ();
    }

    /// <summary>
    /// A null dictionary returns null, not the text "null" that ListToString returns. Keys a→1 and
    /// b→2 render as {a=1, b=2}.
    /// </summary>
    public static string DictionaryToString<A, B> (Dictionary<A, B> dict)
    {
        if (dict == null) {
            return null;
        }
        StringBuilder builder = new StringBuilder ();
        builder.Append ("{");
        bool first = true;
        foreach (KeyValuePair<A, B> p in dict) {
            if (first) {
                first = false;
            } else {
                builder.Append (", ");
            }
            builder.Append (p.Key + "=" + p.Value);
        }
        builder.Append ("}");
        return builder.ToString ();
    }

    public override string ToString () {
        StringBuilder builder = new StringBuilder ();
        builder.Append (this.GetType ());
        builder.Append ("[");
        builder.Append ("_t=" + this._t);
        // Subclasses are expected to start their output with ", ", as OWMessage does, so it
        // follows the tag cleanly.
        ParamString (builder);
        builder.Append ("]");
        return builder.ToString ();
    }

    public void l (string msg) {
        Console.WriteLine (msg);
    }



}
}
