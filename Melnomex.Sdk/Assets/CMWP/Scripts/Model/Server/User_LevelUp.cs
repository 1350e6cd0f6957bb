using System.Collections.Generic;
using System.Text;

namespace Melnomex.Server.API
{
/// <summary>
/// Level-up message that also carries BalanceUpdates from its base; Level and Global are not
/// nullable, so they default to 0 and false.
/// </summary>
public class User_LevelUp : User_BalanceUpdatedBase {

public const string TYPE = "user.levelUp";

public User_LevelUp() : base("user.levelUp") {}

public Dictionary<string, int> Payout {set; get;}
public int Level {set; get;}
public bool Global {set; get;}






public override void ParamString(StringBuilder s) {
	// The base call runs first, so BalanceUpdates is printed before Payout.
	base.ParamString(s);
	s.Append(", Payout=" + DictionaryToString(Payout));
	s.Append(", Level=" + Level);
	s.Append(", Global=" + Global);
}
}
}
