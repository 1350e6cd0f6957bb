using System.Text;

namespace Melnomex.Server.API
{
public class UserLocks : OWObject {

public const string TYPE = "user.locks";

public UserLocks() : base("user.locks") {}

/// <summary>
/// All four flags are nullable, so "not set" stays distinct from false.
/// </summary>
public bool? Account {set; get;}
public bool? Picture {set; get;}
public bool? Nickname {set; get;}
public bool? Chat {set; get;}







public override void ParamString(StringBuilder s) {
	// A null flag prints as an empty value, e.g. ", Chat=".
	s.Append(", Account=" + Account);
	s.Append(", Picture=" + Picture);
	s.Append(", Nickname=" + Nickname);
	s.Append(", Chat=" + Chat);
}
}
}
