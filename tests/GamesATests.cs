using System.Collections.Generic;
using System.Linq;
using Player;
using UnityEngine;
using Xunit;

namespace Tests
{
	// Group A games (amazonia, cats, neon, treasure) played from the main menu through the Player's scenes.
	public class GamesATests
	{
		static Play Start(int game)
		{
			Play p = new Play();
			p.Do("press Offline DebugStarter.OnOfflinePressed", "wait 1", "press " + game + " MainMenuGui.OnClickGamesStart", "wait 3");
			return p;
		}

		static long Credits()
		{
			return long.Parse(Play.Label("labCredits").Replace(",", ""));
		}

		// The offline cheat: a pay-table cell forces the next spin (PayTableNew.AfterBackButtonDebugStuff).
		static void Force(Play p, string cell, bool page1 = false)
		{
			p.Do("press Menu BottomGui.OnClickMenu");
			if (page1)
				p.Do("send pt_buttonRight OnClick");
			p.Do("send " + cell + " OnClick", "send pt_buttonBack OnClick");
		}

		// The symbols the reels show, row by row.
		static int[] Shown()
		{
			List<Reel> reels = DGame.mInstance.mReels;
			int[] mtx = new int[3 * reels.Count];
			for (int r = 0; r < reels.Count; r++)
				for (int row = 0; row < 3; row++)
					mtx[row * reels.Count + r] = reels[r].mTiles[row + 1].GetComponent<TileBase>().mSymbolIndex;
			return mtx;
		}

		static string Errors(Play p)
		{
			return string.Join("\n", p.Log.ToString().Split('\n').Where(l => l.Contains("Exception")));
		}

		[Theory]
		[InlineData(1)]
		[InlineData(2)]
		[InlineData(3)]
		[InlineData(4)]
		public void ASpinTakesTheStakeAndPaysWhatLocalServerEvaluatesOnTheShownReels(int game)
		{
			Play p = Start(game);
			Assert.Equal(Scenes.Games[game - 1], Application.loadedLevelName);
			foreach (string cell in new[] { "41", "42" })
			{
				long before = Credits();
				Force(p, cell);
				p.Do("press SpinButton BottomGui.OnClickSpinButtom", "wait 8");
				BottomGui gui = BottomGui.mInstance;
				List<Wining> eval = LocalServer.mServer.GetWiningValueIfNotLocalServer(Shown(), gui.GetBetValue(), gui.GetLinesValue());
				float paid = eval.Sum(w => w.mWin);
				Assert.True(paid > 0);
				Assert.Equal(paid, DGame.mInstance.mAllWin);
				Assert.Equal(before - gui.GetStakeValue() + (long)paid, Credits());
			}
			Assert.Equal("", Errors(p));
		}
	}
}
