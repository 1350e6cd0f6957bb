using System.IO;
using System.Linq;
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
}
