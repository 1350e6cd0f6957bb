using Melnomex.Client.App;
using Melnomex.Client.Core.App;
using Melnomex.Client.Core.Context;

// Called when the game starts inside the casino wrapper: hands the wrapper's valid bets to UserData,
// which UserData.SetBets needs and nothing else sets.
public static class WrapperFix
{
	public static void Fix()
	{
		// The cast yields null unless the resolved AppManager is a SkyAppManager.
		SkyAppManager app = ContextResolver.Resolve<AppManager>() as SkyAppManager;
		UserData.SetValidBets(app.ValidBets.ToArray());
	}
}
