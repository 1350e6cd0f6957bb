using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	// The lobby quest map, and in a game the pay table, the boosts panel and the jackpot panel, through the Player's scenes.
	public class LobbyTests
	{
		static GameObject Active(string name)
		{
			// The first active object of that name, or null.
			return Engine.AllObjects().FirstOrDefault(g => g.activeInHierarchy && g.name == name);
		}

		[Fact]
		public void MapStepsThroughTheFourMapsTapsAStarAndGoesBackToTheMenu()
		{
			Play p = new Play().Do("press Offline DebugStarter.OnOfflinePressed", "wait 1", "press Map MainMenuGui.OnClickMetaGame", "wait 1");
			Assert.Equal("metaGame", Application.loadedLevelName);
			Assert.Equal(0, LobbyMapQuest.mInstance.myId);
			Assert.NotNull(Play.Find<LobbyMapGui>());
			string[] maps = { "metaGame", "metaGame2", "metaGame3", "metaGame4" };
			for (int i = 1; i < 4; i++)
			{
				p.Do("press btnRight LobbyMapGui.OnClickRight", "wait 1");
				Assert.Equal(maps[i], Application.loadedLevelName);
				Assert.Equal(i, LobbyMapQuest.mInstance.myId);
			}
			// A right press on the last map keeps it there.
			p.Do("press btnRight LobbyMapGui.OnClickRight", "wait 1");
			Assert.Equal("metaGame4", Application.loadedLevelName);
			p.Do("press btnLeft LobbyMapGui.OnClickLeft", "wait 1");
			Assert.Equal("metaGame3", Application.loadedLevelName);

			// the first star (the actual one) sits at the centre of the screen: a tap lights its effect, once; while the
			// quest panel fades out (0.5 s after its back button) a tap is ignored
			LobbyMapQuest q = LobbyMapQuest.mInstance;
			Assert.True(q.mIsStarTouch);
			// The tap comes right after the back button, still inside the 0.5 s fade-out, so the
			// star stays untouched.
			p.Do("press btnBackPanelQuest LobbyMapGui.OnClickBackPanelQuest", "tap 512 384", "wait 0.2");
			Assert.True(q.mIsStarTouch);
			Assert.Null(MyToolsFind(Active("Star1"), "StarEffect_prefab(Clone)"));
			// 0.6 s after the back button the fade is over, and the tap lights the star.
			p.Do("wait 0.4", "tap 512 384", "wait 0.2");
			Assert.False(q.mIsStarTouch);
			Assert.NotNull(MyToolsFind(Active("Star1"), "StarEffect_prefab(Clone)"));

			p.Do("press btnBack LobbyMapGui.OnClickBackLobby", "wait 1");
			Assert.Equal("startMenu", Application.loadedLevelName);
			p.Do("press Map2 MainMenuGui.OnClickMetaGame2", "wait 1");
			Assert.Equal("metaGame2", Application.loadedLevelName);
			Assert.DoesNotContain("Exception", p.Log.ToString());
		}

		static GameObject MyToolsFind(GameObject root, string name)
		{
			// Active children only, the root included.
			Transform t = root.GetComponentsInChildren<Transform>(false).FirstOrDefault(c => c.name == name);
			return t == null ? null : t.gameObject;
		}

		[Fact]
		public void PayTableShowsEachSymbolsPayValueTimesTheBetOnItsPages()
		{
			Play p = new Play().Do("press Offline DebugStarter.OnOfflinePressed", "wait 1", "press 1 MainMenuGui.OnClickGamesStart", "wait 3");
			// a level-up as a spin reply gives it, for more than one bet
			UserData.SetUserLevel(3);
			p.Do("press btnBetRight BottomGui.OnClickBetRight", "press btnMenu BottomGui.OnClickMenu", "wait 1");
			GameObject table = Active("PayTableGui");
			Assert.NotNull(table);
			int bet = BottomGui.mInstance.GetBetValue();
			Assert.True(bet > 1);
			AssertPayValues(bet);

			p.Do("send pt_buttonRight OnClick", "wait 0.5");
			Assert.NotNull(Active("pt_page1"));
			Assert.Null(Active("pt_page0"));
			p.Do("send pt_buttonLeft OnClick", "wait 0.5");
			Assert.NotNull(Active("pt_page0"));
			Assert.Null(Active("pt_page1"));

			p.Do("press btnBetRight BottomGui.OnClickBetRight", "wait 0.5");
			Assert.True(BottomGui.mInstance.GetBetValue() > bet);
			AssertPayValues(BottomGui.mInstance.GetBetValue());

			p.Do("send pt_buttonBack OnClick", "wait 0.5");
			Assert.False(table.activeSelf);
			Assert.DoesNotContain("Exception", p.Log.ToString());
		}

		// the page-0 cell "<row+1><column+1>" shows LocalServer's pay value of that symbol and count times the bet
		static void AssertPayValues(int bet)
		{
			// Counts 1 to 3 and the eight symbols: i = 1, k = 0 is cell "21".
			for (int i = 1; i < 4; i++)
				for (int k = 0; k < 8; k++)
				{
					float value = LocalServer.mSymbols[k].mPayValues[i] * bet;
					UILabel l = Active((i + 1) + "" + (k + 1)).transform.Find("Label").GetComponent<UILabel>();
					// 1500 shows as "1,500". "#,#" gives an empty string for zero, so values at or
					// below 0 are expected as "-".
					Assert.Equal(value <= 0 ? "-" : value.ToString("#,#"), l.text);
				}
		}

		[Fact]
		public void BoostsPanelTweensToItsTargetAndBackHome()
		{
			Play p = new Play().Do("press Offline DebugStarter.OnOfflinePressed", "wait 1", "press 1 MainMenuGui.OnClickGamesStart", "wait 3");
			// the boosts the host (or the editor's test data in DGame.IsAnyBoost) gives the game
			DGame.AddBoostInfo("sky:pup-cb-10-20s", 2);
			DGame.AddBoostInfo("sky:pup-xpb-25-20s", 1);
			// Boost info is static; the finally clears it for the tests after, even when an
			// assertion fails.
			try
			{
				p.Do("press btnBoosts BottomGui.OnClickBoosts");
				TF_PWPanel panel = BottomGui.mInstance.mBoostsPanel;
				Assert.NotNull(panel);
				TF_Tween[] tweens = panel.GetComponentsInChildren<TF_Tween>(false);
				Assert.Equal(2, tweens.Length);
				p.Do("wait 1");
				// home is where the panel was added (AddChildPrefab resets it), the target DeltaPosition above it
				Assert.All(tweens, t => Assert.True(t.IsAtTarget()));
				// Home is the local origin, so at the target the local position is exactly
				// DeltaPosition.
				Assert.Equal(tweens[1].DeltaPosition, tweens[1].transform.localPosition);
				Assert.True(BottomGui.mInstance.mIsBoostTouchPossible);

				// back home both panels tell OnAtHome, and the last one closes the panel
				p.Do("press btnBoosts BottomGui.OnClickBoosts", "wait 1");
				Assert.Null(BottomGui.mInstance.mBoostsPanel);
				Assert.Null(Active("PWP_Root"));
				Assert.DoesNotContain("Exception", p.Log.ToString());
			}
			finally
			{
				DGame.InitBoostInfo();
			}
		}

		[Fact]
		public void JackpotPanelShowsTheValueItWasGiven()
		{
			Play p = new Play().Do("press Offline DebugStarter.OnOfflinePressed", "wait 1", "press 3 MainMenuGui.OnClickGamesStart", "wait 3", "press btnMaxBet BottomGui.OnClickMaxBet");
			Assert.True(DGame.mIsProgressiveJackpot);
			p.Do("send NeonGame ShowJackpot 12345", "wait 20");
			// The expected text uses the same culture as the label's formatting, so separators
			// match on any machine.
			Assert.Equal(12345f.ToString("N"), Play.Label("Label_Number"));
			Assert.DoesNotContain("Exception", p.Log.ToString());
		}
	}
}
