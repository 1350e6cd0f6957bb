using System.Text;

namespace Melnomex.Server.API
{
/// <summary>
/// Concrete form of User_BalanceUpdatedBase under "user.balanceUpdated"; it adds no fields.
/// </summary>
public class User_BalanceUpdated : User_BalanceUpdatedBase {

public const string TYPE = "user.balanceUpdated";

public User_BalanceUpdated() : base("user.balanceUpdated") {}




public override void ParamString(StringBuilder s) {
	base.ParamString(s);
}
}
}
