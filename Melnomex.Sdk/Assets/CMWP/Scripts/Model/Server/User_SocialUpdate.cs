using System.Text;

namespace Melnomex.Server.API
{
public class User_SocialUpdate : RTPBody {

public const string TYPE = "user.socialUpdate";

/// <summary>
/// Carries no fields of its own; only the base fields appear in ParamString.
/// </summary>
public User_SocialUpdate() : base("user.socialUpdate") {}





public override void ParamString(StringBuilder s) {
	base.ParamString(s);
}
}
}
