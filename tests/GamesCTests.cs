using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Player;
using UnityEngine;
using Xunit;
using static Tests.Games;

namespace Tests
{
	// Group C games (dragon, irish, hansel, spa) played from the main menu through the Player's scenes.
	public class GamesCTests
	{
		// What LocalServer pays for a matrix on the bet and lines played.
		static float Pays(int[] mtx)
		{
			BottomGui gui = BottomGui.mInstance;
			return LocalServer.mServer.GetWiningValueIfNotLocalServer(mtx, gui.GetBetValue(), gui.GetLinesValue()).Sum(w => w.mWin);
		}

		// Two spins forced to a line win: the stake goes, the shown reels' pay comes (spa: the pay of every cascade
		// step, the reels showing the last).
		[Theory]
		[InlineData(9)]
		[InlineData(10)]
		[InlineData(11)]
		[InlineData(12)]
		public void ASpinTakesTheStakeAndPaysWhatLocalServerEvaluatesOnTheShownReels(int game)
		{
			Play p = Start(game);
			foreach (string cell in new[] { "31", "36" })
			{
				long before = Credits();
				Force(p, cell);
				p.Do("press btnSpin BottomGui.OnClickSpinButtom", "wait 10");
				float paid;
				if (game == 12)
				{
					List<CollapseInfo> steps = DGame.mInstance.mCollapseInfo;
					Assert.Equal(steps[steps.Count - 1].mMtx, Shown());
					paid = steps.Sum(s => Pays(s.mMtx));
				}
				else
					paid = Pays(Shown());
				Assert.True(paid > 0);
				Assert.Equal(before - BottomGui.mInstance.GetStakeValue() + (long)paid, Credits());
			}
			Assert.Equal("", Errors(p));
		}
	
		[Fact]
		public void IrishChestsPayTheirCoinsUpToTheEmptyOne()
		{
			long before;
			Play p = Bonus(10, 12, out before);
			for (int i = 0; i < 9; i++)
				p.Do("send IrishBonusGameMan ColliderClicked " + i, "wait 1");
			p.Do("wait 10");
			int award = (int)Field(IrishBonusGameMan.mInstance, "mActAwardValue");
			Assert.True(award > 0);
			Assert.Equal(before + award, Credits());
			Ended(p);
		}

		[Fact]
		public void HanselHiddenObjectsPayEachOneFound()
		{
			long before;
			Play p = Bonus(11, 15, out before);
			for (int i = 0; i < 6; i++)
				p.Do("send GenHiddenGameMan ColliderClicked " + i);
			p.Do("wait 12");
			int award = GenHiddenGameMan.mInstance.mTotalWinPrize;
			Assert.True(award > 0);
			Assert.Equal(before + award, Credits());
			Ended(p);
		}

		[Fact]
		public void SpaSteamWipedOffTheObjectsPaysTheirPrizes()
		{
			long before;
			Play p = Bonus(12, 15, out before);
			Camera cam = DGame.GetMyMainCamera();
			foreach (TF_Spa_BonusObject o in TF_Spa_BonusGame.mInstance.GetComponentsInChildren<TF_Spa_BonusObject>())
			{
				Vector3 at = cam.WorldToScreenPoint(o.transform.position);
				p.Do("tap " + at.x + " " + at.y, "wait 0.2");
			}
			p.Do("wait 10");
			// SPAGame's end popup: the prizes up to the first that is not one
			int award = TF_Spa_BonusGame.mAward.TakeWhile(a => a > 0).Sum();
			Assert.True(award > 0);
			Assert.Equal(before + award, Credits());
			Ended(p);
		}

		[Fact]
		public void DragonEggsPayTheirPrizesUpToTheEmptyOne()
		{
			Play p = Start(9);
			long before = Credits();
			// on dragon the bonus cell starts the egg game at once
			Force(p, "-4", true);
			p.Do("wait 5");
			for (int i = 0; i < 12; i++)
				p.Do("send DragonBonusGameEggsMan MeshPressed " + i, "wait 0.5");
			p.Do("wait 10");
			int award = (int)Field(DragonBonusGameEggs.mInstance, "mActAwardValue");
			Assert.True(award > 0);
			Assert.Equal(before + award, Credits());
			Ended(p);
		}

		// Free spins (the free cell: two scatters) end with the chest game; the player opens a chest and takes the
		// doubled treasure.
		[Fact]
		public void DragonChestsAfterTheFreeSpinsPayTheTreasureTaken()
		{
			Play p = Start(9);
			Force(p, "-2", true);
			p.Do("press btnSpin BottomGui.OnClickSpinButtom");
			DGame g = DGame.mInstance;
			for (int i = 0; i < 60 && Field(DragonBonusGame.mInstance, "mState").ToString() != "Play"; i++)
			{
				p.Do("wait 1");
				if (Field(DragonBonusGameEggs.mInstance, "mState").ToString() == "PlayBonus")
					p.Do("send DragonBonusGameEggsMan MeshPressed " + i % 12);
				else if (g.mFreeSpinCount > 0 && !g.mIgnoreSpinButton && g.mGameState == DGame.GameState.WaitForSpinPress)
					p.Do("press btnSpin BottomGui.OnClickSpinButtom");
			}
			long before = Credits();
			p.Do("send DragonBonusGameMan ColliderClicked 0", "wait 3", "press btnCancel BottomMiniGameGui.OnClickCancel", "wait 10");
			int award = (int)Field(DragonBonusGame.mInstance, "mBaseValue");
			Assert.True(award > 0);
			Assert.Equal(before + award, Credits());
			Ended(p);
		}
	}
}
