using System;
using System.Collections.Generic;

namespace Melnomex.Server.API
{
    public partial class Bots_AllocateRes : OWBody
    {
        /// <summary>
        /// The base receives this string, not the class name, and here the two differ.
        /// </summary>
        public const string TYPE = "bots.uids";
    
        public Bots_AllocateRes (): base(TYPE)
        {
        }
    
        public List<Object> Uids { get; set; }
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            s.Append(", Uids=" + ListToString(Uids));
        }
    }
}
