using System.Text;

namespace Melnomex.Server.API
{
public class User_GetDetailsResponse : OWBody {

public const string TYPE = "user.getDetailsResponse";

public User_GetDetailsResponse() : base("user.getDetailsResponse") {}

public UserDetails User {set; get;}




public override void ParamString(StringBuilder s) {
	// User is printed through UserDetails's own ToString; a null leaves "User=" empty.
	s.Append(", User=" + User);
}
}
}
