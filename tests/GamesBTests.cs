using System.Linq;
using Xunit;
using static Tests.Games;

namespace Tests
{
	// Group B games' bonus games (pastryking, coctail, garden, easter), forced from the pay table and played to the end.
	public class GamesBTests
	{
		[Fact]
		public void PastryBoxPicksPayTheOpenedCakes()
		{
			long before;
			// Started at the given game, bonus cell forced, 12 s after the spin; before holds the
			// credits once the spin's line win is in.
			Play p = Bonus(5, 12, out before);
			// a box like the last opens a cake, another moves on to the next box row, an empty one ends it
			p.Do("send PastryBonusGameMan ColliderClicked 0", "wait 1", "send PastryBonusGameMan ColliderClicked 1", "wait 8",
				"send PastryBonusGameMan ColliderClicked 0", "wait 1", "send PastryBonusGameMan ColliderClicked 1", "wait 1",
				"send PastryBonusGameMan ColliderClicked 2", "wait 1", "send PastryBonusGameMan ColliderClicked 3", "wait 8",
				"send PastryBonusGameMan ColliderClicked 0", "wait 1", "send PastryBonusGameMan ColliderClicked 1", "wait 12");
			// every prize up to the empty box is a cake opened (the new prize that moves on opens the next row's first)
			int award = Prizes(PastryBonusGameMan.mInstance).TakeWhile(v => v > 0).Sum();
			Paid(p, "PastryMiniGameEnd", award, before);
		}

		[Fact]
		public void CoctailShakerPicksPayTheirCoins()
		{
			long before;
			Play p = Bonus(6, 12, out before);
			p.Do("press 0 CoctailBonusGameMan.OnClickMiniBonus", "wait 1", "press 1 CoctailBonusGameMan.OnClickMiniBonus", "wait 1",
				"press 2 CoctailBonusGameMan.OnClickMiniBonus", "wait 1", "press 3 CoctailBonusGameMan.OnClickMiniBonus", "wait 8");
			// each shaker pays the next prize; offline the fourth one finishes the cocktail
			int award = Prizes(CoctailBonusGameMan.mInstance).Take(3).TakeWhile(v => v > 0).Sum();
			Paid(p, "CoctailMiniGameEnd", award, before);
		}

		[Fact]
		public void GardenSeedsPayTheGrownFlowers()
		{
			long before;
			Play p = Bonus(7, 20, out before);
			for (int i = 0; i < 6; i++)
				p.Do("press " + i + " GardenBonusGameMan.OnClickMiniBonus", "wait 1");
			// The flowers grow for a while after the last seed; 40 s lets the end popup show.
			p.Do("wait 40");
			// each seed pays the next prize, up to the empty one that ends the garden (offline the sixth)
			int award = Prizes(GardenBonusGameMan.mInstance).Take(6).TakeWhile(v => v > 0).Sum();
			Paid(p, "GardenMiniGameEnd", award, before);
		}

		[Fact]
		public void EasterEggsPayTheThreeOfAKind()
		{
			long before;
			Play p = Bonus(8, 15, out before);
			EasterMini mini = Play.Find<EasterMini>();
			int egg = 0;
			// Each round opens the next egg; egg keeps counting across the rounds Until runs.
			Until(p, "EasterMiniGameEnd", () => new[] { "send EasterMini MeshPressed " + egg++, "wait 1" });
			p.Do("wait 10");
			// the eggs open on the prizes in order; the first one seen three times wins
			Paid(p, "EasterMiniGameEnd", FirstThrice(mini.mAward), before);
		}
	}
}
