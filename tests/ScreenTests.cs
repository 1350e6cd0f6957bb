using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Games;

namespace Tests
{
	// What a person does on the screen: a press reaches only a button that is shown, a tap picks the one object under it,
	// and the offline pay table's last page picks the payline of the next forced spin.
	public class ScreenTests
	{
		[Fact]
		public void APressReachesOnlyAButtonOnTheScreen()
		{
			// the first map hides its left button
			Play p = new Play().Do("press Offline DebugStarter.OnOfflinePressed", "wait 1", "press Map MainMenuGui.OnClickMetaGame", "wait 1",
				"press btnLeft LobbyMapGui.OnClickLeft", "wait 1");
			// The press is refused without failing: the scene stays on metaGame and the refusal is
			// only logged.
			Assert.Equal("metaGame", Application.loadedLevelName);
			Assert.Contains("no button btnLeft on the screen", p.Log.ToString());
		}

		[Fact]
		public void ATapPicksTheOneObjectUnderIt()
		{
			long before;
			Play p = Bonus(5, 12, out before);
			GameObject[] boxes = (GameObject[])Field(Play.Find<PastryBonusGameMan>(), "mGoDobozok");
			// Nothing lies under 5,5, so every box's collider must stay enabled.
			p.Do("tap 5 5", "wait 1");
			Assert.All(boxes, b => Assert.True(b.GetComponent<Collider>().enabled));
			Vector3 at = Camera.main.WorldToScreenPoint(boxes[2].transform.position);
			p.Do("tap " + (int)at.x + " " + (int)at.y, "wait 1");
			// A picked box has its collider disabled, which tells exactly which one the tap
			// reached.
			Assert.Equal(new[] { 2 }, Enumerable.Range(0, boxes.Length).Where(i => !boxes[i].GetComponent<Collider>().enabled));
		}

		[Fact]
		public void APaylinePickedOnThePayTablesLastPageCarriesTheNextForcedSpin()
		{
			Play p = Start(1);
			// Two right presses reach the last page. Selecting -105 gives it the outline sprite,
			// while -101 keeps an empty one.
			p.Do("press btnMenu BottomGui.OnClickMenu", "send pt_buttonRight OnClick", "send pt_buttonRight OnClick", "send -105 OnClick");
			Assert.Equal("avatar outline", GameObject.Find("-105").GetComponentInChildren<UISprite>().spriteName);
			Assert.Equal("", GameObject.Find("-101").GetComponentInChildren<UISprite>().spriteName);
			// on the first page: four of symbol 0 (the cell "31")
			p.Do("send pt_buttonLeft OnClick", "send pt_buttonLeft OnClick", "send 31 OnClick", "send pt_buttonBack OnClick",
				"press btnSpin BottomGui.OnClickSpinButtom", "wait 10");
			int[] shown = Shown(), line = LocalServer.GetPayLines()[4];
			for (int c = 0; c < 4; c++)
				Assert.Equal(0, shown[line[c] * 5 + c]);
			Assert.Equal("", Errors(p));
		}
	}
}
