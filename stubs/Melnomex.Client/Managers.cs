// Stand-in for the casino wrapper host: the wrapper's managers the game resolves through ContextResolver.
// Plain: they hold what the wrapper knows (balance, level, valid bets, server) and otherwise do nothing.
using System;
using System.Collections.Generic;
using Melnomex.Server.API;
using Melnomex.Server.API.OWSlots;

namespace Melnomex.Client.Core.App
{
	public class AppConfig
	{
		public string Server { get { return WInit.GetServer() ?? ""; } }
	}

	public class AppManager
	{
		public TransitionManager TransitionManager { get { return Melnomex.Client.Core.Context.ContextResolver.Resolve<TransitionManager>(); } }
		public Dictionary<string, int> Level = new Dictionary<string, int>();
		public AppConfig Config = new AppConfig();
	}

	public class TransitionManager
	{
		public const string WRAPPER_SCENE = "casino_wrapper-startup_scene";

		public event Action<bool> OnGameStateChange;

		// Leaves the game for the wrapper's lobby (its startup scene).
		public void ExitGame()
		{
			if (OnGameStateChange != null) {
				OnGameStateChange(false);
			}
			UnityEngine.Application.LoadLevel(WRAPPER_SCENE);
		}

		internal void EnterGame(string aScene)
		{
			if (OnGameStateChange != null) {
				OnGameStateChange(true);
			}
			UnityEngine.Application.LoadLevel(aScene);
		}
	}
}

namespace Melnomex.Client.App
{
	public class SkyAppManager : Melnomex.Client.Core.App.AppManager
	{
		public List<int> ValidBets = new List<int>();
	}
}

namespace Melnomex.Client.Core.GUI
{
	public enum Panels
	{
		LobbyMap,
		SPINNER_CURRENT_ON_TOP
	}

	// The wrapper's own panels and spinner are not shown by the stand-in: no modal panel is ever open.
	public class GUIManager
	{
		public event Action OnScreenTaken;
		public event Action OnScreenFree;

		public void ShowSpinner(bool aShow, Panels aPanel, bool aFlag = false) { }
		public void RemoveTopModalPanel(bool aAnimate = false, object aArg = null) { }
		public object TopMostModalPanel() { return null; }
	}

	public class TopPanelsManager
	{
		public int PendingEventsCount { get { return 0; } }
		public void PriorityEventEnded() { }
	}
}

namespace Melnomex.Client.Core.Bank
{
	// Balances by currency as the server reports them. A queued currency holds its updates until flushed,
	// so the game shows the new balance when its spin animation is over.
	public class BankManager
	{
		public Dictionary<string, long> Balance = new Dictionary<string, long>(StringComparer.OrdinalIgnoreCase) { { "coin", 0 } };

		private readonly HashSet<string> mQueued = new HashSet<string>();
		private readonly List<KeyValuePair<BalanceUpdate, Melnomex.Client.Core.RTP.ServiceHandlers.BankServiceHandler>> mPending
			= new List<KeyValuePair<BalanceUpdate, Melnomex.Client.Core.RTP.ServiceHandlers.BankServiceHandler>>();

		public void QueueSpecificCurrencyUpdates(string aCurrency) { mQueued.Add(aCurrency); }

		public void FlushSpecificCurrencyUpdates(string aCurrency)
		{
			mQueued.Remove(aCurrency);
			foreach (var p in mPending.ToArray()) {
				if (p.Key.Currency == aCurrency) {
					mPending.Remove(p);
					p.Value.RaiseCurrencyUpdated(p.Key);
				}
			}
		}

		public void ClearUpdates(bool aAll)
		{
			mPending.Clear();
			mQueued.Clear();
		}

		// The server's balance updates, announced by the bank handler of the connection that got them.
		internal void Apply(List<BalanceUpdate> aUpdates, Melnomex.Client.Core.RTP.ServiceHandlers.BankServiceHandler aBank)
		{
			foreach (BalanceUpdate u in aUpdates) {
				Balance[u.Currency] = u.NewBalance;
				if (mQueued.Contains(u.Currency)) {
					mPending.Add(new KeyValuePair<BalanceUpdate, Melnomex.Client.Core.RTP.ServiceHandlers.BankServiceHandler>(u, aBank));
				} else {
					aBank.RaiseCurrencyUpdated(u);
				}
			}
		}
	}
}

namespace Melnomex.Client.Core.Level
{
	public class LevelUpManager
	{
		public event Action<int, int?, bool> OnLevelUp;
		public event Action<User_LevelUp> OnSlotsLevelUp;

		public void QueueUpdates() { }
		public void FlushUpdates() { }
		public bool CheckForUpdates(string aKey) { return false; }
	}
}

namespace Melnomex.Client.Core.Quests
{
	public class MasterQuestManager
	{
		public void QueueUpdates() { }
		public void FlushUpdates() { }
		public bool CheckForUpdates(string aKey) { return false; }
	}
}

namespace Melnomex.Client.Core.Store
{
	public class SKUManager
	{
		public void InitCatalog() { }
		public void PausePowerUp() { }
		public void ResumePowerUp() { }
	}
}

namespace Melnomex.Client.Core.Menu
{
	public class PlayerMenuManager
	{
		public void Hide(bool aHide) { }
	}
}

namespace Melnomex.Client.Core.Link
{
	public class DeepLinkManager
	{
		// The stand-in resolves no deep link.
		public Action ResolveLinkAction(string aLink) { return null; }
	}
}

namespace Melnomex.Client.Core.Config
{
	public class Constants
	{
		public string PLAYER_MENU_CAMERA = "PlayerMenuCamera";
	}
}

namespace Melnomex.Client.Tutorial
{
	public class TutorialStep
	{
		public string Name;
		public Action<TutorialStep> ActiveCallback;
		public Action FinishCallback;

		public void Finish()
		{
			if (FinishCallback != null) {
				FinishCallback();
			}
		}
	}

	public class TutorialManager
	{
		// The wrapper shows the step at once.
		public void ShowStep(TutorialStep aStep)
		{
			if (aStep.ActiveCallback != null) {
				aStep.ActiveCallback(aStep);
			}
		}
	}
}

namespace Melnomex.Client.Core.Slots
{
	public class SlotSelectorManager
	{
		public OW_SlotMachineSummary GetSlotMachineInfo(string aGameId) { return new OW_SlotMachineSummary(); }
	}
}

namespace Melnomex.Client.Core.Lobby
{
	public class LobbyManager
	{
		// Back to the wrapper's lobby.
		public void ChangeLobbyState(bool aShow, string aPanel)
		{
			if (aShow) {
				Melnomex.Client.Core.Context.ContextResolver.Resolve<Melnomex.Client.Core.App.TransitionManager>().ExitGame();
			}
		}
	}
}

namespace Melnomex.Client.Core.ABundle
{
	public class AssetBundleAutoDownload
	{
		public static bool IsDownloading;
	}
}
