using System.Text;

namespace Melnomex.Server.API
{
/// <summary>
/// Compact user record; every field except Nickname and Pic is a nullable value type, so absent
/// stays distinct from zero or false.
/// </summary>
public class UserSummary : OWObject {

public const string TYPE = "userSummary";

public UserSummary() : base("userSummary") {}

public string Nickname {set; get;}
public long? LastLogin {set; get;}
public string Pic {set; get;}
public bool? IsBot {set; get;}
public bool? IsGuest {set; get;}
public int? Level {set; get;}
public long? Balance {set; get;}








public override void ParamString(StringBuilder s) {
	s.Append(", Nickname=" + Nickname);
	s.Append(", LastLogin=" + LastLogin);
	s.Append(", Pic=" + Pic);
	s.Append(", IsBot=" + IsBot);
	s.Append(", IsGuest=" + IsGuest);
	s.Append(", Level=" + Level);
	s.Append(", Balance=" + Balance);
}
}
}
