using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

namespace Tests
{
	public class ScratchA
	{
		readonly ITestOutputHelper o;
		public ScratchA(ITestOutputHelper o) { this.o = o; }
		static object F(object x, string n) { for (Type t = x.GetType(); t != null; t = t.BaseType) { var f = t.GetField(n, BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic|BindingFlags.DeclaredOnly); if (f != null) return f.GetValue(x); } return null; }
		[Fact]
		public void Trace()
		{
			string[] cmds = Environment.GetEnvironmentVariable("SCRATCH").Split('|');
			Play p = new Play();
			foreach (string c in cmds)
			{
				if (c.StartsWith("trace "))
				{
					float secs = float.Parse(c.Substring(6));
					for (float t = 0; t < secs; t += 0.5f)
					{
						Engine.Run(0.5f);
						DGame g = DGame.mInstance;
						o.WriteLine($"t+{t} state={F(g,"mGameState")} win={F(g,"mWinPhase")} fs={g.mFreeSpinCount} act={F(g,"mFreeSpinButtonActive")} ign={F(g,"mIgnoreSpinButton")} cred={Play.Label("labCredits")} fsl={Play.Label("labFreeSpinCount")} {Environment.GetEnvironmentVariable("EXTRA")}");
					}
				}
				else p.Do(c);
			}
			o.WriteLine(p.Log.ToString());
		}
	}
}
