namespace Melnomex.Server.API
{
    public partial class CheckAuthStatusResponse : RTPBody
    {
        public const string TYPE = "rtp.auth";
    
        public CheckAuthStatusResponse (): base(TYPE)
        {
        }
    
        /// <summary>
        /// Both strings are null until set; base fields print before them.
        /// </summary>
        public string Auth { get; set; }
        public string Uid { get; set; }
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            base.ParamString (s);
            s.Append(", Auth=" + Auth);
            s.Append(", Uid=" + Uid);
        }
    }
}
