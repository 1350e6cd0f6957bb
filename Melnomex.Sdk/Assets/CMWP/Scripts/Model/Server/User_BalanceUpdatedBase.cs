using System.Collections.Generic;
using System.Text;

namespace Melnomex.Server.API
{
/// <summary>
/// Shared base for messages that carry BalanceUpdates; each subclass passes its own type name to
/// the constructor.
/// </summary>
public abstract class User_BalanceUpdatedBase : OWBody {

public const string TYPE = "_user.balanceUpdated";

public User_BalanceUpdatedBase(string _t) : base(_t) {}

public List<BalanceUpdate> BalanceUpdates {set; get;}




public override void ParamString(StringBuilder s) {
	s.Append(", BalanceUpdates=" + ListToString(BalanceUpdates));
}
}
}
