using System.Text;

namespace Melnomex.Server.API
{
public class User_GetPreferences : OWBody {

public const string TYPE = "user.getPrefs";

public User_GetPreferences() : base("user.getPrefs") {}

/// <summary>
/// Game is the only field; a null Game prints as an empty value.
/// </summary>
public string Game {set; get;}




public override void ParamString(StringBuilder s) {
	s.Append(", Game=" + Game);
}
}
}
