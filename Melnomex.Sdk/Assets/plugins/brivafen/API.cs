/*
 * Represents a message that pairs a header with a body. When no header is passed, the constructor
 * creates a fresh one, but the body may stay null. isType compares the body's runtime type
 * exactly, so a subclass does not match, and it logs the result. ParamString adds both parts to
 * the base ToString text.
 */
using System;
using System.Text;

using Melnomex.Server.Util;

namespace Melnomex.Server.API
{
    public class OWMessage : OWObject
    {
        /// <summary>
        /// Passing null as the body routes through the optional-parameter constructor, so a default
        /// header is still created.
        /// </summary>
        public OWMessage () : this (null) {
        }

        public OWMessage (OWBody Body = null, OWHeader Header = null) : base("msg")
        {       
            if (Header == null) {
                Header = new OWHeader ();
            }
            this.Header = Header;
            this.Body = Body;
        }

        public bool isType (Type type)
        {
            bool b = (type == Body.GetType ());
            Console.WriteLine ("isType (" + type + ") = " + b);
            return b;
        }

        public OWHeader Header { get; set; }

        public OWBody Body { get; set; }
        
        public override void ParamString (StringBuilder s)
        {
            s.Append (", Header=" + this.Header + ", Body=" + this.Body);
        }
    }
}
