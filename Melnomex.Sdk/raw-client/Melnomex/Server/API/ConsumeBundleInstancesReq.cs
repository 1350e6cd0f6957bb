namespace Melnomex.Server.API
{
    public partial class ConsumeBundleInstancesReq : OWBody
    {
        /// <summary>
        /// "bundlei." prefix, distinct from Bundle_Instance's "bundle.instance".
        /// </summary>
        public const string TYPE = "bundlei.consumeReq";
    
        public ConsumeBundleInstancesReq (): base(TYPE)
        {
        }
    
        public string Bundle { get; set; }
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            s.Append(", Bundle=" + Bundle);
        }
    }
}
