/*
 * Field-less "pingReq" body whose ParamString appends nothing and, unlike Ping, does not call the
 * base version.
 */
using System.Text;

namespace Melnomex.Server.API
{
	// PingReq
	public class PingRequest : OWBody
	{
		public const string TYPE = "pingReq";

		public PingRequest() : base(TYPE) {}


        public override void ParamString(StringBuilder s)
        {
            // no-op
        }
	}
}
