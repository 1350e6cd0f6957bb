using System.Text;

namespace Melnomex.Server.API {
    /// <summary>
    /// Paging fields come from FetchRequest; this subclass adds none.
    /// </summary>
    public class Inbox_Get : FetchRequest {
        public const string TYPE = "inbox.get";

        public Inbox_Get() : base("inbox.get") {

        }

        public override void ParamString(StringBuilder s) {
            base.ParamString(s);
        }
    }

}
