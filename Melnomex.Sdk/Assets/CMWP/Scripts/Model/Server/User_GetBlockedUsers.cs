using System.Text;

namespace Melnomex.Server.API
{
public class User_GetBlockedUsers : RTPBody {

public const string TYPE = "user.getBlockedUsers";

public User_GetBlockedUsers() : base("user.getBlockedUsers") {}

public string Uid {set; get;}





public override void ParamString(StringBuilder s) {
	// The base fields are printed before Uid, the only field of this request.
	base.ParamString(s);
	s.Append(", Uid=" + Uid);
}
}
}
