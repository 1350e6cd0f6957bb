using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Games;

namespace Tests
{
	// Group C games' bonus games (dragon, irish, hansel, spa), forced from the pay table and played to the end.
	public class GamesCTests
	{
		[Fact]
		public void IrishChestsPayTheirCoinsUpToTheEmptyOne()
		{
			long before;
			Play p = Bonus(10, 12, out before);
			// Nine chests, one more than the eight prizes that can pay.
			for (int i = 0; i < 9; i++)
				p.Do("send IrishBonusGameMan ColliderClicked " + i, "wait 1");
			p.Do("wait 10");
			// each chest pays the next prize, up to the empty one (or the eighth prize)
			int award = Prizes(IrishBonusGameMan.mInstance).TakeWhile(v => v > 0).Take(8).Sum();
			Paid(p, "IrishMiniGameEnd", award, before);
		}

		[Fact]
		public void HanselHiddenObjectsPayEachOneFound()
		{
			long before;
			Play p = Bonus(11, 15, out before);
			// No waits between the six clicks; the twelve seconds after cover the objects and the
			// end popup.
			for (int i = 0; i < 6; i++)
				p.Do("send GenHiddenGameMan ColliderClicked " + i);
			p.Do("wait 12");
			// each of the six objects found pays the bonus list's first prize
			int award = 6 * Prizes(GenHiddenGameMan.mInstance)[0];
			Paid(p, "HanselMiniGameEnd", award, before);
		}

		[Fact]
		public void SpaSteamWipedOffTheObjectsPaysTheirPrizes()
		{
			long before;
			Play p = Bonus(12, 15, out before);
			// Copied before any tap, so the sum uses the prize list as the game started.
			int[] prizes = (int[])TF_Spa_BonusGame.mAward.Clone();
			Camera cam = DGame.GetMyMainCamera();
			TF_Spa_BonusObject[] objects = TF_Spa_BonusGame.mInstance.GetComponentsInChildren<TF_Spa_BonusObject>(false);
			foreach (TF_Spa_BonusObject o in objects)
			{
				Vector3 at = cam.WorldToScreenPoint(o.transform.position);
				p.Do("tap " + at.x + " " + at.y, "wait 0.2");
			}
			p.Do("wait 10");
			// each object wiped clean pays the next prize, up to a 0 or the last object
			int award = prizes.Take(objects.Length).TakeWhile(v => v > 0).Sum();
			Paid(p, "SpaMiniGameEnd", award, before);
		}

		[Fact]
		public void DragonEggsPayTheirPrizesUpToTheEmptyOne()
		{
			Play p = Start(9);
			long before = Credits();
			// on dragon the bonus cell starts the egg game at once
			Force(p, "-4", true);
			// No spin is pressed: the cheat alone starts the egg game here.
			p.Do("wait 5");
			for (int i = 0; i < 12; i++)
				p.Do("send DragonBonusGameEggsMan MeshPressed " + i, "wait 0.5");
			p.Do("wait 10");
			// each egg pays the next prize up to the empty one (a negative one, the 2x egg, doubles the sum)
			int[] prizes = Prizes(DragonBonusGameEggs.mInstance).TakeWhile(v => v != 0).ToArray();
			// Prizes 5, 3, -1, 4, 0 keep 5, 3, -1, 4: the positives sum to 12, and the -1 doubles
			// them to 24.
			int award = prizes.Where(v => v > 0).Sum() * (prizes.Any(v => v < 0) ? 2 : 1);
			Paid(p, "DragonMiniGameEndEggs", award, before);
		}

		// Free spins (the free cell: two scatters) end with the chest game; the player opens a chest, which doubles the
		// treasure offline (LocalServer's double or nothing), and takes it.
		[Fact]
		public void DragonChestsAfterTheFreeSpinsPayTheTreasureTaken()
		{
			Play p = Start(9);
			Force(p, "-2", true);
			p.Do(Spin);
			DGame g = DGame.mInstance;
			// For up to 60 s, eggs are pressed while the egg game plays and spins while free spins
			// wait, until the chest game plays.
			for (int i = 0; i < 60 && Field(DragonBonusGame.mInstance, "mState").ToString() != "Play"; i++)
			{
				p.Do("wait 1");
				if (Field(DragonBonusGameEggs.mInstance, "mState").ToString() == "PlayBonus")
					p.Do("send DragonBonusGameEggsMan MeshPressed " + i % 12);
				else if (g.mFreeSpinCount > 0 && !g.mIgnoreSpinButton && g.mGameState == DGame.GameState.WaitForSpinPress)
					p.Do(Spin);
			}
			// Taken only once the chest game is up, so the free spins' wins are already in.
			long before = Credits();
			int treasure = Number(p, "DragonMiniGameStart");
			p.Do("send DragonBonusGameMan ColliderClicked 0", "wait 3", "press btnCancel BottomMiniGameGui.OnClickCancel", "wait 10");
			// The treasure shown at the start is doubled offline and taken with the cancel button.
			Paid(p, "DragonMiniGameEnd", 2 * treasure, before);
		}
	}
}
