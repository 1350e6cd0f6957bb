using System.Text;

namespace Melnomex.Server.API
{
public class User_GetEmail : OWBody {

public const string TYPE = "user.getEmail";

public User_GetEmail() : base("user.getEmail") {}





/// <summary>
/// The request has no fields, so the printed output holds only what the caller wrote.
/// </summary>
public override void ParamString(StringBuilder s) {
}
}
}
