using System.Collections.Generic;
using System.Text;

namespace Melnomex.Server.API
{
/// <summary>
/// Record with Id, To, From, State and free-form Props.
/// </summary>
public class UserRelationship : OWObject {

public const string TYPE = "urel";

public UserRelationship() : base("urel") {}

public OID Id {set; get;}
public string To {set; get;}
public string From {set; get;}
public string State {set; get;}
public Dictionary<string, object> Props {set; get;}









public override void ParamString(StringBuilder s) {
	s.Append(", Id=" + Id);
	s.Append(", To=" + To);
	s.Append(", From=" + From);
	s.Append(", State=" + State);
	// Props uses Dictionary's ToString, which gives the type name rather than the entries.
	s.Append(", Props=" + Props);
}
}
}
