using System.Collections.Generic;
using System.Text;

namespace Melnomex.Server.API
{
public class User_Preferences : OWBody {

public const string TYPE = "user.prefs";

public User_Preferences() : base("user.prefs") {}

public string Game {set; get;}
public Dictionary<string, object> Prefs {set; get;}




public override void ParamString(StringBuilder s) {
	s.Append(", Game=" + Game);
	// Prefs uses Dictionary's ToString, which gives the type name rather than the entries.
	s.Append(", Prefs=" + Prefs);
}
}
}
