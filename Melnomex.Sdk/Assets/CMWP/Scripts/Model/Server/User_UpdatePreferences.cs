using System.Collections.Generic;
using System.Text;

namespace Melnomex.Server.API
{
public class User_UpdatePreferences : OWBody {

public const string TYPE = "user.updatePrefs";

public User_UpdatePreferences() : base("user.updatePrefs") {}

public string Game {set; get;}
public Dictionary<string, object> Prefs {set; get;}
/// <summary>
/// Replace is nullable, so leaving it null stays distinct from false; Prefs prints as its type
/// name.
/// </summary>
public bool? Replace {set; get;}




public override void ParamString(StringBuilder s) {
	s.Append(", Game=" + Game);
	s.Append(", Prefs=" + Prefs);
	s.Append(", Replace=" + Replace);
}
}
}
