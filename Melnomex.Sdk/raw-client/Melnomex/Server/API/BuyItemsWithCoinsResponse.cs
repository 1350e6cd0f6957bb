using System;
using System.Collections.Generic;

namespace Melnomex.Server.API
{
    public partial class BuyItemsWithCoinsResponse : OWBody
    {
        /// <summary>
        /// Differs from BuyItemsWithCoinsRequest's type string only in the Req/Res suffix.
        /// </summary>
        public const string TYPE = "store.buyItemWithCoinsRes";
    
        public BuyItemsWithCoinsResponse (): base(TYPE)
        {
        }
    
        public string SkuId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Items is an untyped list; its elements print through ListToString.
        /// </summary>
        public List<Object> Items { get; set; }
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            s.Append(", SkuId=" + SkuId);
            s.Append(", Name=" + Name);
            s.Append(", Items=" + ListToString(Items));
        }
    }
}
