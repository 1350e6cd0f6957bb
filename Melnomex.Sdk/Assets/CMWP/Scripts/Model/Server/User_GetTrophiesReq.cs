using System.Text;

namespace Melnomex.Server.API
{
public class User_GetTrophiesReq : OWBody {

public const string TYPE = "user.getTrophies";

public User_GetTrophiesReq() : base("user.getTrophies") {}

/// <summary>
/// Uid and Gid are plain strings with no defaults, so either may be null.
/// </summary>
public string Uid {set; get;}
public string Gid {set; get;}





public override void ParamString(StringBuilder s) {
	s.Append(", Uid=" + Uid);
	s.Append(", Gid=" + Gid);
}
}
}
