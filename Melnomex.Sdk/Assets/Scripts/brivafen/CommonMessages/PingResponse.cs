/*
 * The "pingRes" body carries one long Timestamp, which ParamString appends as ", Timestamp="
 * followed by its decimal value.
 */
using System.Text;

namespace Melnomex.Server.API
{
	// PingRes
	public class PingResponse : OWBody
	{
		public const string TYPE = "pingRes";

		public PingResponse() : base(TYPE) {}


		public long Timestamp { get; set; }

        public override void ParamString(StringBuilder s)
        {
            s.Append(", Timestamp=" + Timestamp);
        }
	}
}
