namespace Melnomex.Server.API
{
    public partial class Bundle_Instance : OWObject
    {
        /// <summary>
        /// Uses the "bundle." prefix, while the consume request and reply use "bundlei.".
        /// </summary>
        public const string TYPE = "bundle.instance";
    
        public Bundle_Instance (): base(TYPE)
        {
        }
    
        public string Uid { get; set; }
        public string Bundle { get; set; }
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            s.Append(", Uid=" + Uid);
            s.Append(", Bundle=" + Bundle);
        }
    }
}
