using System.Text;

namespace Melnomex.Server.API
{
public class User_SetEmail : OWBody {

public const string TYPE = "user.setEmail";

public User_SetEmail() : base("user.setEmail") {}

/// <summary>
/// Email is a plain string; this class applies no format check.
/// </summary>
public string Email {set; get;}




public override void ParamString(StringBuilder s) {
	s.Append(", Email=" + Email);
}
}
}
