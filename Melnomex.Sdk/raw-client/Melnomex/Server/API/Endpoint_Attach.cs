namespace Melnomex.Server.API
{
    public partial class Endpoint_Attach : RTPBody
    {
        /// <summary>
        /// Begins with "$.", unlike the other dotted type strings.
        /// </summary>
        public const string TYPE = "$.attach";
    
        public Endpoint_Attach (): base(TYPE)
        {
        }
    
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            base.ParamString (s);
        }
    }
}
