/*
 * Defines the field-less "rtp.ping" body; its ParamString adds nothing beyond what RTPBody's own
 * ParamString appends.
 */
using System.Text;

namespace Melnomex.Server.API
{
	// RTP.Ping { Channel: "rtp.ping" }
	public class Ping : RTPBody
	{
		public const string TYPE = "rtp.ping";

        public Ping() : base(TYPE) { }

        public override void ParamString(StringBuilder s)
        {
            base.ParamString(s);
        }
	}
}
