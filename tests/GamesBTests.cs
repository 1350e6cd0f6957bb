using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Player;
using UnityEngine;
using Xunit;
using static Tests.Games;

namespace Tests
{
	// Group B games (pastryking, coctail, garden, easter) played from the main menu through the Player's scenes.
	public class GamesBTests
	{
		[Theory]
		[InlineData(5)]
		[InlineData(6)]
		[InlineData(7)]
		[InlineData(8)]
		public void ASpinTakesTheStakeAndPaysWhatLocalServerEvaluatesOnTheShownReels(int game)
		{
			Play p = Start(game);
			// two plain matrices (no wild, scatter, bonus or jackpot), forced as the pay-table cheat forces them: a line of
			// three of the first symbol, then three of the fifth (a butterfly in garden)
			int[][] next = {
				new[] { 3, 4, 5, 6, 7, 0, 0, 0, 1, 2, 6, 7, 5, 4, 3 },
				new[] { 4, 4, 4, 1, 3, 2, 3, 0, 5, 6, 7, 6, 5, 0, 2 } };
			foreach (int[] mtx in next)
			{
				long before = Credits();
				mtx.CopyTo(LocalServer.mtxNext, 0);
				LocalServer.mSpinNumNext = LocalServer.mSpinNum + 1;
				p.Do("press btnSpin BottomGui.OnClickSpinButtom", "wait 8");
				Assert.Equal(mtx, Shown());
				BottomGui gui = BottomGui.mInstance;
				List<Wining> eval = LocalServer.mServer.GetWiningValueIfNotLocalServer(Shown(), gui.GetBetValue(), gui.GetLinesValue());
				float paid = eval.Sum(w => w.mWin);
				Assert.True(paid > 0);
				Assert.Equal(paid, DGame.mInstance.mAllWin);
				Assert.Equal(before - gui.GetStakeValue() + (long)paid, Credits());
				Assert.Equal((long)paid, long.Parse(Play.Label("labWin").Replace(",", "")));
			}
			Assert.Equal("", Errors(p));
		}

		[Fact]
		public void PastryBoxPicksPayTheOpenedCakes()
		{
			long before;
			Play p = Bonus(5, 12, out before);
			// a box like the last opens a cake, another moves on to the next box row, an empty one ends it
			p.Do("send PastryBonusGameMan ColliderClicked 0", "wait 1", "send PastryBonusGameMan ColliderClicked 1", "wait 8",
				"send PastryBonusGameMan ColliderClicked 0", "wait 1", "send PastryBonusGameMan ColliderClicked 1", "wait 1",
				"send PastryBonusGameMan ColliderClicked 2", "wait 1", "send PastryBonusGameMan ColliderClicked 3", "wait 8",
				"send PastryBonusGameMan ColliderClicked 0", "wait 1", "send PastryBonusGameMan ColliderClicked 1", "wait 12");
			int award = (int)Field(PastryBonusGameMan.mInstance, "mActAwardValue");
			Assert.True(award > 0);
			Assert.Equal(before + award, Credits());
			Ended(p);
		}

		[Fact]
		public void CoctailShakerPicksPayTheirCoins()
		{
			long before;
			Play p = Bonus(6, 12, out before);
			p.Do("press 0 CoctailBonusGameMan.OnClickMiniBonus", "wait 1", "press 1 CoctailBonusGameMan.OnClickMiniBonus", "wait 1",
				"press 2 CoctailBonusGameMan.OnClickMiniBonus", "wait 1", "press 3 CoctailBonusGameMan.OnClickMiniBonus", "wait 8");
			int award = (int)Field(CoctailBonusGameMan.mInstance, "mWinCoins");
			Assert.True(award > 0);
			Assert.Equal(before + award, Credits());
			Ended(p);
		}

		[Fact]
		public void GardenSeedsPayTheGrownFlowers()
		{
			long before;
			Play p = Bonus(7, 20, out before);
			for (int i = 0; i < 6; i++)
				p.Do("press " + i + " GardenBonusGameMan.OnClickMiniBonus", "wait 1");
			p.Do("wait 40");
			int award = (int)Field(GardenBonusGameMan.mInstance, "prizeAll");
			Assert.True(award > 0);
			Assert.Equal(before + award, Credits());
			Ended(p);
		}

		[Fact]
		public void EasterEggsPayTheThreeOfAKind()
		{
			long before;
			Play p = Bonus(8, 15, out before);
			EasterMini mini = Play.Find<EasterMini>();
			for (int i = 0; i < 12 && Field(mini, "mSelectedRewardDesc") == null; i++)
				p.Do("send EasterMini MeshPressed " + i, "wait 1");
			p.Do("wait 10");
			int award = ((RewardDesc)Field(mini, "mSelectedRewardDesc")).mValue;
			Assert.True(award > 0);
			Assert.Equal(before + award, Credits());
			Ended(p);
		}
	}
}
