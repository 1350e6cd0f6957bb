using UnityEngine;
using Xunit;

namespace Tests
{
	public class StartTests
	{
		[Fact]
		public void StartLandsOnDebugStarterAndOfflineReachesTheMenuWithTheDefaultUser()
		{
			Play p = new Play();
			Assert.Equal("DebugStarter", Application.loadedLevelName);
			Assert.NotNull(Play.Find<DebugStarter>());

			// Non-default values are set first, so the asserts below show that the offline path
			// resets the level to 1 and turns the local server on.
			UserData.mUserLevel = 7;
			MainMenuGui.mIsLocalServer = false;
			p.Do("press Offline DebugStarter.OnOfflinePressed", "wait 1");

			Assert.Equal("startMenu", Application.loadedLevelName);
			Assert.NotNull(Play.Find<MainMenuGui>());
			Assert.True(MainMenuGui.mIsLocalServer);
			Assert.Equal(1, UserData.mUserLevel);
			Assert.Equal("6", Play.Label("QuestNumber"));
			Assert.Contains("Local gui menu start", p.Log.ToString());
			Assert.DoesNotContain("Exception", p.Log.ToString());
		}
	}
}
