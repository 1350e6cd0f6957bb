using System.Text;

namespace Melnomex.Server.API
{
public class User_UnblockUser : RTPBody {

public const string TYPE = "user.unblockUser";

public User_UnblockUser() : base("user.unblockUser") {}

/// <summary>
/// Same shape as User_BlockUser; the base fields are printed before Unblocker and Unblockee.
/// </summary>
public string Unblocker {set; get;}
public string Unblockee {set; get;}






public override void ParamString(StringBuilder s) {
	base.ParamString(s);
	s.Append(", Unblocker=" + Unblocker);
	s.Append(", Unblockee=" + Unblockee);
}
}
}
