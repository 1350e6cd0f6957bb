using System;
using System.Collections.Generic;

namespace Melnomex.Server.API
{
    public partial class BonusClaimed : OWBody
    {
        public const string TYPE = "bonus.claimed";
    
        public BonusClaimed (): base(TYPE)
        {
        }
    
        /// <summary>
        /// Maps string keys to Int32; it is null until set, since nothing here initialises it.
        /// </summary>
        public Dictionary<string,Int32> Value { get; set; }
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            s.Append(", Value=" + DictionaryToString(Value));
        }
    }
}
