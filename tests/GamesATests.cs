using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Games;

namespace Tests
{
	// Group A games (amazonia, cats, neon, treasure) played from the main menu through the Player's scenes.
	public class GamesATests
	{
		// waits until the game takes a spin again (a big-win show holds the button)
		static void Ready(Play p)
		{
			for (int i = 0; i < 60 && !DGame.mInstance.CanSpin(); i++)
				p.Do("wait 0.5");
		}

		// Forces bonus spins until the game starts the bonus of the type asked for (LocalMachine draws the type),
		// playing any other one to its end; returns the credits before that spin.
		static long ForceBonus(Play p, int type, Func<Play, int> other)
		{
			for (int i = 0; i < 12; i++)
			{
				Ready(p);
				long before = Credits();
				Force(p, "-4", true);
				p.Do(Spin, "wait 12");
				DGame g = DGame.mInstance;
				Assert.True(g.mBonusNdx >= 0);
				if (g.mWinnings[g.mBonusNdx].mBonusType == type)
					return before;
				other(p);
				p.Do("wait 8");
			}
			throw new Exception("no bonus of type " + type);
		}

		// The bonus is over and the game takes spins again.
		static void BackToSpins(Play p)
		{
			p.Do("wait 8");
			Ended(p);
			Assert.True(DGame.mInstance.CanSpin());
		}

		// back to spins, the credits hold the stake paid, the lines won on the spin and the bonus award
		static void Banked(Play p, long before, float lines, int award)
		{
			BackToSpins(p);
			Assert.Equal(before - BottomGui.mInstance.GetStakeValue() + (long)lines + award, Credits());
		}

		static int PlayNuts(Play p)
		{
			return Until(p, "AmazonMiniGameEnd", () => Enumerable.Range(0, 12).SelectMany(i => new[] { "send NutCrackerGame MeshPressed " + i, "wait 0.5" }).ToArray());
		}

		static int pick;
		static int PlayBananas(Play p)
		{
			pick = 0;
			return Until(p, "AmazonMiniBananaEnd", () =>
			{
				if (BananaBonusGameMan.mInstance.mState != BananaBonusGameMan.BonusGameState.PlayBonus)
				{
					pick = 0;
					return new[] { "wait 0.5" };
				}
				return new[] { "send BananaBonusGame ColliderClicked " + pick++, "wait 0.2" };
			});
		}

		static int PlayLustre(Play p)
		{
			return Until(p, "CatMiniGameLustreEnd", () => Enumerable.Range(0, 12).SelectMany(i => new[] { "send Luster MeshPressed " + i, "wait 0.3" }).ToArray());
		}

		// the boxes take a tap (Fire1 up over a box's collider) once the cat has mixed them: the middle one
		static int PlayBoxes(Play p)
		{
			return Until(p, "CatMiniGameBoxesEnd", () => new[] { "tap 512 384", "wait 3" });
		}

		[Fact]
		public void CatsFreeSpinsCountDownAndPayWhatTheyWonAtTheEnd()
		{
			Play p = Start(2);
			long before = Credits();
			Force(p, "-2", true);
			p.Do(Spin);
			Until(p, "CatFreeSpinStart", () => new[] { "wait 0.5" });
			p.Do("wait 3");
			DGame g = DGame.mInstance;
			int count = g.mFreeSpinCount;
			Assert.Equal("" + count, Play.Label("labFreeSpinCount"));
			Assert.Equal(before - BottomGui.mInstance.GetStakeValue(), Credits());

			p.Do(Spin);
			List<int> seen = new List<int> { count };
			int bonus = 0, mark = p.Log.ToString().Length;
			for (int i = 0; i < 400 && g.mFreeSpinCount >= 0; i++)
			{
				p.Do("wait 0.5");
				// a bonus won on a free spin is played in between (DGame.CheckFreeSpinAfterMiniGame), its award banked at once
				if (Shows(p, "CatMiniGameLustreStart", mark))
					bonus += PlayLustre(p);
				else if (Shows(p, "CatMiniGameBoxesStart", mark))
					bonus += PlayBoxes(p);
				mark = p.Log.ToString().Length;
				if (seen.Last() != g.mFreeSpinCount)
					seen.Add(g.mFreeSpinCount);
			}
			// one down a spin (more on scatters won again), the last one ends them
			Assert.Equal(-1, seen.Last());
			for (int k = 1; k < seen.Count; k++)
				Assert.True(seen[k] == seen[k - 1] - 1 || seen[k] > seen[k - 1] || (seen[k - 1] == 1 && seen[k] == -1), string.Join(",", seen));
			int won = Number(p, "CatFreeSpinEnd");
			Assert.Equal(g.mFreeSpinWon, won);
			BackToSpins(p);
			Assert.Equal(before - BottomGui.mInstance.GetStakeValue() + won + bonus, Credits());
		}

		[Fact]
		public void TreasureBigWinShowRunsToItsEndAndBanksTheWin()
		{
			Play p = Start(4);
			long before = Credits();
			Force(p, "-3", true);
			p.Do(Spin);
			int shown = Until(p, "TreasureBigWin", () => new[] { "wait 0.5" });
			DGame g = DGame.mInstance;
			Assert.True(g.IsBigWin());
			// the show counts up to what LocalServer pays for the reels shown
			int paid = (int)Pays(Shown());
			Assert.Equal(paid, shown);
			p.Do("wait 10");
			Assert.False(g.mIgnoreSpinButton);
			BackToSpins(p);
			Assert.Equal(before - BottomGui.mInstance.GetStakeValue() + paid, Credits());
		}

		[Fact]
		public void AmazoniaNutCrackerPaysTheValueCrackedThreeTimes()
		{
			Play p = Start(1);
			long before = ForceBonus(p, 1, PlayBananas);
			float lines = DGame.mInstance.mAllWin;
			NutCracker n = Play.Find<NutCracker>();
			int award = PlayNuts(p);
			// the picks crack the awards in order; the first one cracked three times wins
			Assert.Equal(FirstThrice(n.mAward), award);
			Banked(p, before, lines, award);
		}

		[Fact]
		public void AmazoniaBananaBonusPaysThePicksUpTheTree()
		{
			Play p = Start(1);
			long before = ForceBonus(p, 2, PlayNuts);
			float lines = DGame.mInstance.mAllWin;
			int award = PlayBananas(p);
			// each banana picked pays the next prize; a -1 after it sends the monkey up to the next branch, a 0 ends the game
			int[] prizes = Prizes(BananaBonusGameMan.mInstance);
			Assert.Equal(prizes.TakeWhile(v => v != 0).Where(v => v > 0).Sum(), award);
			Banked(p, before, lines, award);
		}

		[Fact]
		public void AmazoniaMultiplierPaysTheStakeTimesThePickedMultiplier()
		{
			Play p = Start(1);
			long before = Credits();
			Force(p, "-6", true);
			p.Do(Spin, "wait 12");
			DGame g = DGame.mInstance;
			float lines = g.mAllWin;
			// the tap lands on the first reel's middle tile, a multiplier the cheat put there
			Vector3 at = Camera.main.WorldToScreenPoint(g.GetTileCenter(g.mReels[0], 1));
			p.Do("tap " + (int)at.x + " " + (int)at.y, "press btnSpinCanvas BottomGui.OnClickSpinCanvas");
			int award = Until(p, "AmazonMiniMultiEnd", () => new[] { "wait 0.5" });
			Assert.Equal(BottomGui.mInstance.GetStakeValue() * LocalMachine.mMultipliers[0], award);
			Banked(p, before, lines, award);
		}

		[Fact]
		public void CatsLustreBonusPaysThePrizeSeenThreeTimes()
		{
			Play p = Start(2);
			long before = ForceBonus(p, 1, PlayBoxes);
			float lines = DGame.mInstance.mAllWin;
			int award = PlayLustre(p);
			// the crystals show the prizes in order; the first one shown three times wins
			Assert.Equal(FirstThrice(Prizes(Play.Find<Luster>())), award);
			Banked(p, before, lines, award);
		}

		[Fact]
		public void CatsBoxesBonusPaysWhatIsUnderTheTappedBox()
		{
			Play p = Start(2);
			long before = ForceBonus(p, 2, PlayLustre);
			float lines = DGame.mInstance.mAllWin;
			int award = Until(p, "CatMiniGameBoxesEnd", () => new[] { "tap 512 384", "wait 0.1" });
			// the camera started back to where it stood a half second before the popup, in one second, once
			p.Do("wait 0.6");
			Assert.Equal(((GameObject)Field(Cat3BoxGameMan.mInstance, "mTargetStart")).transform.localPosition, DGame.GetMyMainCamera().transform.localPosition);
			// the prize list's third entry puts the mouse under the box (1: the second prize) or a ball or a fish (the first)
			int[] prizes = Prizes(Cat3BoxGameMan.mInstance);
			Assert.Equal(prizes[2] == 1 ? prizes[1] : prizes[0], award);
			Banked(p, before, lines, award);
		}

		[Fact]
		public void NeonShootingGalleryPaysTheValueShotThreeTimes()
		{
			Play p = Start(3);
			long before = Credits();
			Force(p, "-4", true);
			p.Do(Spin, "wait 12");
			float lines = DGame.mInstance.mAllWin;
			SGMan sg = Play.Find<SGMan>();
			int award = Until(p, "NeonMiniGameEnd", () => Enumerable.Range(0, 12).SelectMany(i => new[] { "send SGMan SGTargetPressed " + i, "wait 0.3" }).ToArray());
			// the targets show the prizes in order; the first one shot three times wins
			Assert.Equal(FirstThrice(Prizes(sg)), award);
			Banked(p, before, lines, award);
		}

		[Fact]
		public void TreasureHiddenObjectsPayEveryObjectFound()
		{
			Play p = Start(4);
			long before = Credits();
			Force(p, "-4", true);
			p.Do(Spin, "wait 12");
			float lines = DGame.mInstance.mAllWin;
			string room = "HiddenObjects" + TreasureGame.mActiveRoomId;
			GenHiddenGameMan h = GameObject.Find(room).GetComponent<GenHiddenGameMan>();
			int award = Until(p, "TreasureMiniGameEnd", () => Enumerable.Range(0, 6).SelectMany(i => new[] { "send " + room + " ColliderClicked " + i, "wait 0.5" }).ToArray());
			// each of the six objects found pays the bonus list's first prize
			Assert.Equal(6 * Prizes(h)[0], award);
			Banked(p, before, lines, award);
		}
	}
}
