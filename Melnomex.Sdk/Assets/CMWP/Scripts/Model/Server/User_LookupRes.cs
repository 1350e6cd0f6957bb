using System.Collections.Generic;
using System.Text;

namespace Melnomex.Server.API
{
public class User_LookupRes : OWBody {

public const string TYPE = "user_details";

public User_LookupRes() : base("user_details") {}

/// <summary>
/// Users maps each key to a UserSummary; DictionaryToString prints the entries.
/// </summary>
public Dictionary<string,UserSummary> Users {set; get;}




public override void ParamString(StringBuilder s) {
	s.Append(", Users=" + DictionaryToString(Users));
}
}
}
