/*
 * The rtp.authenticate body, with one info property per login method: guest, Facebook, local user
 * and reconnect.
 */
using System.Text;
using Melnomex.API;

namespace Melnomex.Server.API
{
    public class Authenticate : RTPBody
    {
        public const string TYPE = "rtp.authenticate";

        public Authenticate() : base(TYPE)
        {
        }

        public GuestAuthInfo Guest { get; set; }

        public FacebookAuthInfo Fb { get; set; }

        public LocalUserAuthInfo Local { get; set; }

        public ReconnectAuthInfo Reconnect { get; set; }

        public override void ParamString(StringBuilder s)
        {
            // The base fields are appended first. Each info object then prints through its own
            // ToString, and a null one prints as an empty value.
            base.ParamString(s);
            s.Append(", Guest=" + Guest);
            s.Append(", Fb=" + Fb);
            s.Append(", Local=" + Local);
            s.Append(", Reconnect=" + Reconnect);
        }
    }
}
