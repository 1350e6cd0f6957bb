using System.Text;

namespace Melnomex.Server.API
{
public class UserSegmentRes : OWBody {

public const string TYPE = "promos.userSegment";

public UserSegmentRes() : base("promos.userSegment") {}

public PromoSegment Segment {set; get;}




public override void ParamString(StringBuilder s) {
	// Segment is printed through its own ToString; a null appends an empty value.
	s.Append(", Segment=" + Segment);
}
}
}
