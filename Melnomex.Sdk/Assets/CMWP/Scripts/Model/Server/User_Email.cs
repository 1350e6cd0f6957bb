using System.Text;

namespace Melnomex.Server.API
{
public class User_Email : OWObject {

public const string TYPE = "user.email";

public User_Email() : base("user.email") {}

public string Email {set; get;}
/// <summary>
/// Verified is a plain bool, so an unset value reads as false.
/// </summary>
public bool Verified {set; get;}





public override void ParamString(StringBuilder s) {
	s.Append(", Email=" + Email);
	s.Append(", Verified=" + Verified);
}
}
}
