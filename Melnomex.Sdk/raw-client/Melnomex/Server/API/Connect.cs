using System;
using System.Collections.Generic;

namespace Melnomex.Server.API
{
    public partial class Connect : RTPBody
    {
        public const string TYPE = "rtp.connect";
    
        public Connect (): base(TYPE)
        {
        }
    
        /// <summary>
        /// Five auth info properties, all null by default; nothing here enforces how many are set.
        /// </summary>
        public GuestAuthInfo Guest { get; set; }
        public FacebookAuthInfo Fb { get; set; }
        public LocalUserAuthInfo Local { get; set; }
        public AdminAuthInfo Admin { get; set; }
        public ReconnectAuthInfo Reconnect { get; set; }
        public Dictionary<String,Object> Props { get; set; }
        /// <summary>
        /// Plain int with no constructor default, so it is 0 unless set, unlike CasinoInit's 4.
        /// </summary>
        public int Version { get; set; }
    
        public override void ParamString (System.Text.StringBuilder s)
        {
            base.ParamString (s);
            s.Append(", Guest=" + Guest);
            s.Append(", Fb=" + Fb);
            s.Append(", Local=" + Local);
            s.Append(", Admin=" + Admin);
            s.Append(", Reconnect=" + Reconnect);
            s.Append(", Props=" + Props);
            s.Append(", Version=" + Version);
        }
    }
}
