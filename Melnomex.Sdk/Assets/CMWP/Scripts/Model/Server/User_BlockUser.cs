using System.Text;

namespace Melnomex.Server.API
{
public class User_BlockUser : RTPBody {

public const string TYPE = "user.blockUser";

public User_BlockUser() : base("user.blockUser") {}

public string Blocker {set; get;}
public string Blockee {set; get;}






public override void ParamString(StringBuilder s) {
	// The base fields are appended first, then Blocker and Blockee.
	base.ParamString(s);
	s.Append(", Blocker=" + Blocker);
	s.Append(", Blockee=" + Blockee);
}
}
}
