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
			return Engine.AllObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).FirstOrDefault();
		}

		public static string Label(string name)
		{
			UILabel l = Engine.AllObjects().Where(g => g.activeInHierarchy && g.name == name).SelectMany(g => g.GetComponents<UILabel>()).FirstOrDefault();
			return l == null ? null : l.text;
		}
	}

	// What the game tests share: a game started from the main menu, the credits, the pay-table cheat, the reels shown.
	public static class Games
	{
		public static Play Start(int game)
		{
			Random.InitState(game);
			Play p = new Play();
			p.Do("press Offline DebugStarter.OnOfflinePressed", "wait 1", "press " + game + " MainMenuGui.OnClickGamesStart", "wait 3");
			Assert.Equal(Scenes.Games[game - 1], Application.loadedLevelName);
			return p;
		}

		public static long Credits()
		{
			return long.Parse(Play.Label("labCredits").Replace(",", ""));
		}

		// The offline cheat: a pay-table cell forces the next spin (PayTableNew.AfterBackButtonDebugStuff).
		public static void Force(Play p, string cell, bool page1 = false)
		{
			p.Do("press btnMenu BottomGui.OnClickMenu");
			if (page1)
				p.Do("send pt_buttonRight OnClick");
			p.Do("send " + cell + " OnClick", "send pt_buttonBack OnClick");
		}

		// The bonus cell forces three bonus symbols; the bonus game then runs on the player's picks.
		public static Play Bonus(int game, float start, out long before)
		{
			Play p = Start(game);
			Force(p, "-4", true);
			p.Do("press btnSpin BottomGui.OnClickSpinButtom", "wait " + start);
			before = Credits();
			return p;
		}

		// The symbols the reels show, row by row.
		public static int[] Shown()
		{
			List<Reel> reels = DGame.mInstance.mReels;
			int rows = reels.Count == 6 ? 4 : 3;
			int[] mtx = new int[rows * reels.Count];
			for (int r = 0; r < reels.Count; r++)
				for (int row = 0; row < rows; row++)
					mtx[row * reels.Count + r] = reels[r].mTiles[row + 1].GetComponent<TileBase>().mSymbolIndex;
			return mtx;
		}

		// What a bonus game's own code computed (its private state).
		public static object Field(object o, string name)
		{
			return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
		}

		// A feature ran to its end: the game waits for a spin and nothing failed on the way.
		public static void Ended(Play p)
		{
			Assert.Equal(DGame.GameState.WaitForSpinPress, DGame.mInstance.mGameState);
			Assert.Equal("", Errors(p));
		}

		public static string Errors(Play p)
		{
			return string.Join("\n", p.Log.ToString().Split('\n').Where(l => l.Contains("Exception") || l.Contains("no receiver")));
		}
	}
}
