using System;
using System.Collections.Generic;

namespace Melnomex.Server.API
{
    public partial class CasinoInit : OWBody
    {
        public const string TYPE = "casino.init";
    
        public CasinoInit (): base(TYPE)
        {
            // Set in the constructor, so an object initializer can still override it; otherwise
            // every instance reports 4.
            Version = 4;
        }
    
        public List<Object> Games { get; set; }
          
        public int Version { get; set; }
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            s.Append(", Games=" + ListToString(Games));
            s.Append(", Version=" + Version);
        }
    }
}
