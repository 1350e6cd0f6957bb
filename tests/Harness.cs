using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Player;
using UnityEngine;
using Xunit;

// The engine is one static world: tests that run it must not run in parallel.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	// Starts the program as the Player does and runs Player commands, keeping what Debug.Log printed.
	public sealed class Play
	{
		public readonly StringWriter Log = new StringWriter();

		public Play()
		{
			// The log hook comes before the first scene loads, so what that scene prints lands in
			// Log too.
			Engine.Log = s => Log.WriteLine(s);
			Scenes.RegisterAll();
			Engine.LoadFirst(Scenes.First);
			Engine.Frame();
		}

		public Play Do(params string[] commands)
		{
			foreach (string c in commands)
				Commands.Execute(c, Log);
			return this;
		}

		public static T Find<T>() where T : Component
		{
			// Only active objects count. The first match is returned, or null when there is none.
			return Engine.AllObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).FirstOrDefault();
		}

		public static string Label(string name)
		{
			UILabel l = Engine.AllObjects().Where(g => g.activeInHierarchy && g.name == name).SelectMany(g => g.GetComponents<UILabel>()).FirstOrDefault();
			// null when no active object of that name holds a label.
			return l == null ? null : l.text;
		}
	}

	// What the game tests share: a game started from the main menu, the credits, the pay-table cheat, the reels shown,
	// the popups and the bonus games' prize lists.
	public static class Games
	{
		// the bottom bar's spin button
		public const string Spin = "press btnSpin BottomGui.OnClickSpinButtom";

		public static Play Start(int game)
		{
			// The game number seeds Random, so a game's draws repeat from run to run.
			UnityEngine.Random.InitState(game);
			Play p = new Play();
			p.Do("press Offline DebugStarter.OnOfflinePressed", "wait 1", "press " + game + " MainMenuGui.OnClickGamesStart", "wait 3");
			// Games are numbered from 1; Scenes.Games holds them from index 0.
			Assert.Equal(Scenes.Games[game - 1], Application.loadedLevelName);
			return p;
		}

		public static long Credits()
		{
			// The label shows thousands separators ("1,500"); they are stripped before parsing. A
			// missing label throws.
			return long.Parse(Play.Label("labCredits").Replace(",", ""));
		}

		// The offline cheat: a pay-table cell forces the next spin (PayTableNew.AfterBackButtonDebugStuff).
		public static void Force(Play p, string cell, bool page1 = false)
		{
			p.Do("press btnMenu BottomGui.OnClickMenu");
			// The cell is on the pay table's second page, reached with the right arrow.
			if (page1)
				p.Do("send pt_buttonRight OnClick");
			p.Do("send " + cell + " OnClick", "send pt_buttonBack OnClick");
		}

		// The bonus cell forces three bonus symbols; the bonus game then runs on the player's picks.
		public static Play Bonus(int game, float start, out long before)
		{
			Play p = Start(game);
			Force(p, "-4", true);
			p.Do(Spin, "wait " + start);
			before = Credits();
			return p;
		}

		// The symbols the reels show, row by row.
		public static int[] Shown()
		{
			List<Reel> reels = DGame.mInstance.mReels;
			// Six-reel games show four rows, the others three. Tile 0 is skipped, so rows start at
			// mTiles[1].
			int rows = reels.Count == 6 ? 4 : 3;
			int[] mtx = new int[rows * reels.Count];
			for (int r = 0; r < reels.Count; r++)
				for (int row = 0; row < rows; row++)
					mtx[row * reels.Count + r] = reels[r].mTiles[row + 1].GetComponent<TileBase>().mSymbolIndex;
			return mtx;
		}

		// What LocalServer pays for a matrix on the bet and lines played.
		public static float Pays(int[] mtx)
		{
			BottomGui gui = BottomGui.mInstance;
			return LocalServer.mServer.GetWiningValueIfNotLocalServer(mtx, gui.GetBetValue(), gui.GetLinesValue()).Sum(w => w.mWin);
		}

		// A bonus game's private state: its prize list ("mAward", what DGame.GetBonusArray gave it) and the like.
		public static object Field(object o, string name)
		{
			// GetField finds public and private instance fields; a name the type lacks gives null
			// here and then a NullReferenceException.
			return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
		}

		public static int[] Prizes(object bonus)
		{
			// A copy, so what the game later does to its list cannot change what the test checks.
			return (int[])((int[])Field(bonus, "mAward")).Clone();
		}

		// The pick games' rule: the prizes come out in order, and the first one out three times is the win.
		public static int FirstThrice(int[] prizes)
		{
			// 5, 10, 5, 20, 5 gives 5, whose third time comes at index 4. With no value seen three
			// times, First throws.
			return prizes.Where((v, k) => prizes.Take(k + 1).Count(x => x == v) == 3).First();
		}

		public static bool Shows(Play p, string popup, int from = 0)
		{
			// The space after the name keeps "X" from matching a popup "XEnd".
			return p.Log.ToString().Substring(from).Contains("PopUp: " + popup + " ");
		}

		// Runs the steps over and over until the popup shows; returns the number it shows.
		public static int Until(Play p, string popup, Func<string[]> steps)
		{
			// Only popups logged after this point count, so an older one of the same name does not
			// end the loop.
			int from = p.Log.ToString().Length;
			// At most 200 rounds of steps; Number then throws if the popup never showed.
			for (int i = 0; i < 200 && !Shows(p, popup, from); i++)
				p.Do(steps());
			return Number(p, popup, from);
		}

		// The number the last popup of that name showed (since the log's character from).
		public static int Number(Play p, string popup, int from = 0)
		{
			// Log lines end in Environment.NewLine; the split on '\n' can leave a '\r', which Trim
			// removes below.
			string line = p.Log.ToString().Substring(from).Split('\n').Last(l => l.StartsWith("PopUp: " + popup + " "));
			// "PopUp: TreasureBigWin 1500" gives 1500. Last throws when no line matches.
			return int.Parse(line.Substring(("PopUp: " + popup).Length).Trim());
		}

		// A bonus game's end: its popup showed the award, the credits took it, and the game waits for a spin again.
		public static void Paid(Play p, string popup, int award, long before)
		{
			Assert.Equal(award, Number(p, popup));
			// before must be read after the spin's own win is banked, so only the award is added
			// here.
			Assert.Equal(before + award, Credits());
			Ended(p);
		}

		// A feature ran to its end: the game waits for a spin and nothing failed on the way.
		public static void Ended(Play p)
		{
			Assert.Equal(DGame.GameState.WaitForSpinPress, DGame.mInstance.mGameState);
			Assert.Equal("", Errors(p));
		}

		public static string Errors(Play p)
		{
			// Lines holding "Exception" or "no receiver" count as failures; an empty string means
			// none.
			return string.Join("\n", p.Log.ToString().Split('\n').Where(l => l.Contains("Exception") || l.Contains("no receiver")));
		}
	}
}
