using System.Text;

namespace Melnomex.Server.API
{
/// <summary>
/// User profile record; every field is a reference or nullable type, so any subset may be set.
/// </summary>
public class UserDetails : OWObject {

public const string TYPE = "user.details";

public UserDetails() : base("user.details") {}

public string Nickname {set; get;}
public string Firstname {set; get;}
public string Lastname {set; get;}
public string Email {set; get;}
public string Username {set; get;}
public string Gender {set; get;}
public string Locale {set; get;}
public string Birthday {set; get;}
public string Agerange {set; get;}
public string Phonenumber {set; get;}
public string Pic {set; get;}
public long? LastLogin {set; get;}
public int? LoginCount {set; get;}
public UserAssocDetails Assoc {set; get;}
public UserLocks Locks {set; get;}










/// <summary>
/// Each entry starts with ", " so it follows whatever the caller already wrote; a null appends an
/// empty value, e.g. ", Email=". Base ParamString is not called.
/// </summary>
public override void ParamString(StringBuilder s) {
	s.Append(", Nickname=" + Nickname);
	s.Append(", Firstname=" + Firstname);
	s.Append(", Lastname=" + Lastname);
	s.Append(", Email=" + Email);
	s.Append(", Username=" + Username);
	s.Append(", Gender=" + Gender);
	s.Append(", Locale=" + Locale);
	s.Append(", Birthday=" + Birthday);
	s.Append(", Agerange=" + Agerange);
	s.Append(", Phonenumber=" + Phonenumber);
	s.Append(", Pic=" + Pic);
	s.Append(", LastLogin=" + LastLogin);
	s.Append(", LoginCount=" + LoginCount);
	// Assoc and Locks appear through their own ToString.
	s.Append(", Assoc=" + Assoc);
	s.Append(", Locks=" + Locks);
}
}
}
