using System.Linq;
using Xunit;
using static Tests.Games;

namespace Tests
{
	// A spin in each game class (the DGame subclass each scene runs), offline from the main menu.
	public class SpinTests
	{
		// A spin forced to a line win takes the stake and pays what LocalServer evaluates on the reels shown (spa: the
		// pay of every cascade step, the reels showing the last).
		[Theory]
		[InlineData(1)]
		[InlineData(2)]
		[InlineData(3)]
		[InlineData(4)]
		[InlineData(5)]
		[InlineData(6)]
		[InlineData(7)]
		[InlineData(8)]
		[InlineData(9)]
		[InlineData(10)]
		[InlineData(11)]
		[InlineData(12)]
		public void ASpinTakesTheStakeAndPaysWhatLocalServerEvaluatesOnTheShownReels(int game)
		{
			Play p = Start(game);
			long before = Credits();
			// The spin is forced so that it ends in a line win instead of a chance result.
			Force(p, "41");
			p.Do(Spin, "wait 12");
			DGame g = DGame.mInstance;
			float paid;
			if (game == 12)
			{
				// Game 12 cascades: the reels show the last step, and the win is the sum of every
				// step's pay.
				Assert.Equal(g.mCollapseInfo.Last().mMtx, Shown());
				paid = g.mCollapseInfo.Sum(s => Pays(s.mMtx));
			}
			else
				paid = Pays(Shown());
			Assert.True(paid > 0);
			Assert.Equal(paid, g.mAllWin);
			// The win is a float and is truncated to long before it is added back after the stake.
			Assert.Equal(before - BottomGui.mInstance.GetStakeValue() + (long)paid, Credits());
			// The label carries thousands separators, which must be stripped before parsing.
			Assert.Equal((long)paid, long.Parse(Play.Label("labWin").Replace(",", "")));
			Assert.Equal("", Errors(p));
		}
	}
}
