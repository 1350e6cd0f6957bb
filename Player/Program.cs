// The start: does Unity's part (loads the first scene, runs the frame loop, feeds clicks) and nothing else.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Player
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			List<string> commands = new List<string>();
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--server" && i + 1 < args.Length)
					WInit.SetServer(args[++i]);
				else
					commands.Add(args[i]);
			}
			Scenes.RegisterAll();
			Engine.LoadFirst(Scenes.First);
			Engine.Frame();
			foreach (string c in commands)
			{
				if (!Commands.Execute(c, Console.Out))
					return 0;
			}
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				if (!Commands.Execute(line, Console.Out))
					break;
			}
			return 0;
		}
	}
}
