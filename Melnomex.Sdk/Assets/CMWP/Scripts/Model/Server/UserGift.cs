using System;
using System.Collections.Generic;
using System.Text;

namespace Melnomex.Server.API
{
/// <summary>
/// Record with Id, To, From, Type, State and two free-form maps.
/// </summary>
public class UserGift : OWObject {

public const string TYPE = "ugift";

public UserGift() : base("ugift") {}

public OID Id {set; get;}
public string To {set; get;}
public string From {set; get;}
public string Type {set; get;}
public Dictionary<string, object> Contents {set; get;}
public string State {set; get;}
public Dictionary<string, object> Props {set; get;}














public override void ParamString(StringBuilder s) {
	s.Append(", Id=" + Id);
	s.Append(", To=" + To);
	s.Append(", From=" + From);
	s.Append(", Type=" + Type);
	// Contents and Props use Dictionary's own ToString, which gives the type name rather than the
	// entries.
	s.Append(", Contents=" + Contents);
	s.Append(", State=" + State);
	s.Append(", Props=" + Props);
}
}
}
