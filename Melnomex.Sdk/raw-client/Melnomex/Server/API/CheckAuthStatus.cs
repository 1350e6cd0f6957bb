namespace Melnomex.Server.API
{
    public partial class CheckAuthStatus : RTPBody
    {
        /// <summary>
        /// The trailing "?" is what separates this from the "rtp.auth" type string of
        /// CheckAuthStatusResponse.
        /// </summary>
        public const string TYPE = "rtp.auth?";
    
        public CheckAuthStatus (): base(TYPE)
        {
        }
    
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            base.ParamString (s);
        }
    }
}
