using System.Text;

namespace Melnomex.Server.API
{
public class User_UpdateDetails : OWBody {

public const string TYPE = "user.updateDetails";

public User_UpdateDetails() : base("user.updateDetails") {}

/// <summary>
/// Uses UserChangeableDetails, not UserDetails, so only that type's fields can be sent.
/// </summary>
public UserChangeableDetails User {set; get;}




public override void ParamString(StringBuilder s) {
	s.Append(", User=" + User);
}
}
}
