using Melnomex;
using Melnomex.Server.API;
using Melnomex.Server.Util;
using System;
using System.Collections.Generic;
using System.Text;

namespace Melnomex.RTP {
	/// <summary>
	/// Free-form body: every JSON key is kept in Props without a schema or per-field codec.
	/// </summary>
	public class RTPCustom : RTPBody {
		// Constants:
		public const string TYPE = "_rtpcustom";

		// Members:
		public Dictionary<string,Object> Props = new Dictionary<string,Object>();

		// Constructors:
		public RTPCustom() : base(TYPE) { }

		// De-codes all entries from a JsonObject:
		public RTPCustom(JsonObject jo) : base(TYPE) {
			this.Props = jo.getValue();
		}

		// Entries are set in a dictionary
		public RTPCustom(Dictionary<string,Object> properties) : base(TYPE) {
			// The caller's dictionary is stored by reference, so later changes to it show up in
			// Props.
			this.Props = properties;
		}

		// Creates a new class from an JSON String:
		public RTPCustom(String json) : base(TYPE) {
			JsonObject jo = new JsonObject(json);
			this.Props = jo.getValue();
		}

		// Encode Method:
		public JsonObject encode() {
			// Builds the JSON straight from Props, so values must already be JSON-ready.
			return new JsonObject(this.Props);
		}

		// ToString includes object name:
		public override void ParamString(StringBuilder s) {
			s.Append(", Props=" + OWObject.DictionaryToString(Props));
		}
	}
}
