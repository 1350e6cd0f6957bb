using System.Linq;
using Xunit;
using static Tests.Games;

namespace Tests
{
	// The rules an offline spin rests on: LocalServer's evaluation of a matrix in a running game (amazonia).
	public class RulesTests
	{
		/// <summary>
		/// Any wild, scatter, bonus, jackpot or multi symbol is excluded, so filler rows can
		/// neither pay a line nor trigger a feature.
		/// </summary>
		static bool Plain(Symbol s)
		{
			return !s.IsWild() && !s.IsScatter() && !s.IsBonus() && !s.IsJackpot() && !s.IsMulti();
		}

		// The middle row (pay line 0) as given, the other rows alternating two plain symbols that form no line.
		static int[] Matrix(params int[] middle)
		{
			int[] plain = Enumerable.Range(0, LocalServer.mSymbols.Length).Where(i => Plain(LocalServer.mSymbols[i])).ToArray();
			int[] mtx = new int[15];
			for (int c = 0; c < 5; c++)
			{
				// plain[2] and plain[3] alternate across columns, so the top and bottom rows never
				// show three alike. This needs at least four plain symbols.
				mtx[c] = plain[c % 2 + 2];
				mtx[5 + c] = middle[c];
				mtx[10 + c] = plain[c % 2 + 2];
			}
			return mtx;
		}

		[Fact]
		public void AWildStandsInForTheLineSymbolAndScattersCountAnywhere()
		{
			Start(1);
			int[] plain = Enumerable.Range(0, LocalServer.mSymbols.Length).Where(i => Plain(LocalServer.mSymbols[i])).ToArray();
			// a is the first plain symbol that pays for three (mPayValues[1]); x and y are the
			// fillers, so a run of a ends where they begin.
			int a = plain.First(i => LocalServer.mSymbols[i].mPayValues[1] > 0), x = plain[2], y = plain[3];
			int wild = LocalServer.GetWildIndex();
			int bet = 7;

			Wining three = LocalServer.mServer.GetWiningValueIfNotLocalServer(Matrix(a, a, a, x, y), bet, 1).Single();
			Wining withWild = LocalServer.mServer.GetWiningValueIfNotLocalServer(Matrix(a, wild, a, x, y), bet, 1).Single();
			Assert.Equal(LocalServer.mSymbols[a].mPayValues[1] * bet, three.mWin);
			Assert.Equal(3, withWild.mCount);
			Assert.Equal(a, withWild.mSymbol);
			Assert.Equal(three.mWin, withWild.mWin);
			// With a, x, a, a, y the run breaks at column 1, so nothing pays even though three a
			// show.
			Assert.Empty(LocalServer.mServer.GetWiningValueIfNotLocalServer(Matrix(a, x, a, a, y), bet, 1));

			int scatter = Enumerable.Range(0, LocalServer.mSymbols.Length).First(i => LocalServer.mSymbols[i].IsScatter());
			int[] mtx = Matrix(x, y, x, y, x);
			// Scatters in two different rows award nothing; a third at cell 14 does, and mScatter
			// lists cell indices.
			mtx[0] = mtx[7] = scatter;
			Assert.DoesNotContain(LocalServer.mServer.GetWiningValueIfNotLocalServer(mtx, bet, 1), w => w.mScatter != null && w.mScatter.Count > 0);
			mtx[14] = scatter;
			Wining free = LocalServer.mServer.GetWiningValueIfNotLocalServer(mtx, bet, 1).Single(w => w.mScatter != null && w.mScatter.Count > 0);
			Assert.Equal(new[] { 0, 7, 14 }, free.mScatter);
			Assert.True(free.mSpinwin > 0);
		}
	}
}
