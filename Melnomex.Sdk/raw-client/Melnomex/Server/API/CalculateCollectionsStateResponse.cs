using System;
using System.Collections.Generic;

namespace Melnomex.Server.API
{
    public partial class CalculateCollectionsStateResponse : RTPBody
    {
        public const string TYPE = "collection.calculatedState";
    
        public CalculateCollectionsStateResponse (): base(TYPE)
        {
        }
    
        /// <summary>
        /// Untyped list, null until set.
        /// </summary>
        public List<Object> Completed { get; set; }
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            // Base fields are written first, then Completed.
            base.ParamString (s);
            s.Append(", Completed=" + ListToString(Completed));
        }
    }
}
