using System.Text;

namespace Melnomex.Server.API
{
public class UserSegmentReq : OWBody {

public const string TYPE = "promos.getUserSegment";

public UserSegmentReq() : base("promos.getUserSegment") {}





/// <summary>
/// The request carries no fields, so nothing is appended.
/// </summary>
public override void ParamString(StringBuilder s) {
}
}
}
