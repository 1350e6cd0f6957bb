using System.Text;

namespace Melnomex.Server.API
{
public class User_UpdateDetailsResponse : OWBody {

public const string TYPE = "user.updateDetailsResponse";

public User_UpdateDetailsResponse() : base("user.updateDetailsResponse") {}

/// <summary>
/// Ok is a plain bool, so an unset value reads as false.
/// </summary>
public bool Ok {set; get;}




public override void ParamString(StringBuilder s) {
	s.Append(", Ok=" + Ok);
}
}
}
