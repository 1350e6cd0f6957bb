using System.Text;

namespace Melnomex.Server.API
{
public class User_GetDetails : OWBody {

public const string TYPE = "user.getDetails";

public User_GetDetails() : base("user.getDetails") {}





/// <summary>
/// The request has no fields of its own, so nothing is appended.
/// </summary>
public override void ParamString(StringBuilder s) {
}
}
}
