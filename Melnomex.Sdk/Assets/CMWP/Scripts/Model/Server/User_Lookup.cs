using System;
using System.Collections.Generic;
using System.Text;

namespace Melnomex.Server.API
{
public class User_LookupReq : OWBody {

public const string TYPE = "user_lookup";

public User_LookupReq() : base("user_lookup") {}

/// <summary>
/// Uids is a List&lt;Object&gt;, so this type puts no restriction on the type of each entry.
/// </summary>
public List<Object> Uids {set; get;}




public override void ParamString(StringBuilder s) {
	s.Append(", Uids=" + ListToString(Uids));
}
}
}
