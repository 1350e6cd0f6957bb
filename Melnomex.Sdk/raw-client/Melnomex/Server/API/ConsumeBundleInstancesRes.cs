using System;
using System.Collections.Generic;

namespace Melnomex.Server.API
{
    public partial class ConsumeBundleInstancesRes : OWBody
    {
        public const string TYPE = "bundlei.consumeRes";
    
        public ConsumeBundleInstancesRes (): base(TYPE)
        {
        }
    
        /// <summary>
        /// Same Id, Name and untyped Items shape as Collection, close to BuyItemsWithCoinsResponse.
        /// </summary>
        public string Id { get; set; }
        public string Name { get; set; }
        public List<Object> Items { get; set; }
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            s.Append(", Id=" + Id);
            s.Append(", Name=" + Name);
            s.Append(", Items=" + ListToString(Items));
        }
    }
}
