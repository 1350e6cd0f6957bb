using System;
using System.Collections.Generic;
using System.Text;

namespace Melnomex.Server.API
{
public class User_TrophiesRes : OWBody {

public const string TYPE = "user.trophies";

public User_TrophiesRes() : base("user.trophies") {}

public string Uid {set; get;}
public string Gid {set; get;}
public List<Object> Trophies {set; get;}





public override void ParamString(StringBuilder s) {
	s.Append(", Uid=" + Uid);
	s.Append(", Gid=" + Gid);
	// Trophies goes through ListToString; Uid and Gid print as empty values when null.
	s.Append(", Trophies=" + ListToString(Trophies));
}
}
}
