using System.Text;

namespace Melnomex.Server.API
{
public class User_InboxUpdate : RTPBody {

public const string TYPE = "user.inboxUpdate";

public User_InboxUpdate() : base("user.inboxUpdate") {}

public Inbox_Message Message {set; get;}




public override void ParamString(StringBuilder s) {
	base.ParamString(s);
	// The base fields come first, then Message through its own ToString.
	s.Append(", Message=" + Message);
}
}
}
