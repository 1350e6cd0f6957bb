namespace Melnomex.Server.API
{
    public partial class CloseResponse : RTPBody
    {
        public const string TYPE = "rtp.closed";
    
        public CloseResponse (): base(TYPE)
        {
        }
    
    
        /// <summary>
        /// No fields; only the base text appears.
        /// </summary>
        public override void ParamString (System.Text.StringBuilder s)
        {
            base.ParamString (s);
        }
    }
}
