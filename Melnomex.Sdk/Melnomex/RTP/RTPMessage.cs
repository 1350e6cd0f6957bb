using System;
using System.Text;
using Melnomex.Server.API;

namespace Melnomex.RTP {

	/*==========================================================================
	 *  Base RTP Message Wrapper 
	 */
	public class RTPMessage : OWObject {

		// Construct with default values (New Message)
		public RTPMessage() : this(null, null) { }

		// Construct from server:
		public RTPMessage(OWBody Body=null, RTPHeader Header=null) : base("rmsg") {
			// A missing header is replaced by an empty one, so after construction the field
			// accessors can read Header.Props.
			if (Header == null) { Header = new RTPHeader(); }
			this.Header = Header;
			this.Body = Body;
		}

		// Get the (possibly null) type of the body.
		// Here for legacy purposes.  Never use this. It's ugly code smell and will go away soon.
		public bool isType(Type type) {
			// Throws NullReferenceException when Body is null, and writes to the console on every
			// call.
			bool result = type == this.Body.GetType();
			Console.WriteLine("isType (" + type + ") = " + result);
			return result;
		}

		// Field accessor:
		protected String GetHeaderField(String field) {
			// This could be done differently with fancy Reflection/casting tricks... but this is fine.
			return Header.Props.ContainsKey(field) ? Header.Props[field] as String : null;
		}

		// Specific field accessors - easier to use than the above GetHeaderField:
		public String GetCid() { return GetHeaderField("cid"); }
		/// <summary>
		/// Like GetCid, these return null when the key is missing or its value is not a string.
		/// </summary>
		public String GetUid() { return GetHeaderField("uid"); }
		public String GetSid() { return GetHeaderField("sid"); }
		public String GetAid() { return GetHeaderField("aid"); }

		// Members:
		public RTPHeader Header {
			// The setter accepts null, after which the field accessors throw.
			get;set;
		}
		public OWBody Body {
			get;set;
		}

		// Base method - override in every subclass that adds fields
		public override void ParamString(StringBuilder s) {
			s.Append(", Header=" + Header + ", Body=" + Body);
		}
	}
}
