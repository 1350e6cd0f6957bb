namespace Melnomex.Server.API
{
    public partial class ConnectResponse : RTPBody
    {
        public const string TYPE = "rtp.connected";
    
        public ConnectResponse (): base(TYPE)
        {
        }
    
        public string Auth { get; set; }
        public string Uid { get; set; }
        public string Token { get; set; }
        public ReconnectToken Reconnect { get; set; }
    
        /// <summary>
        /// Auth and Uid print in plain text and the token only as ***; Reconnect prints through its
        /// own ToString, blank when null.
        /// </summary>
        public override void ParamString (System.Text.StringBuilder s)
        {
            base.ParamString (s);
            s.Append(", Auth=" + Auth);
            s.Append(", Uid=" + Uid);
            s.Append(", Token=" + (Token == null ? "" : "***"));
            s.Append(", Reconnect=" + Reconnect);
        }
    }
}
