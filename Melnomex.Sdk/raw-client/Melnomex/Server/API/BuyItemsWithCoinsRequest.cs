namespace Melnomex.Server.API
{
    public partial class BuyItemsWithCoinsRequest : OWBody
    {
        /// <summary>
        /// The type string says "Item", singular, though the class name says "Items".
        /// </summary>
        public const string TYPE = "store.buyItemWithCoinsReq";
    
        public BuyItemsWithCoinsRequest (): base(TYPE)
        {
        }
    
        public string Sku { get; set; }
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            s.Append(", Sku=" + Sku);
        }
    }
}
