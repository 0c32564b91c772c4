// The start: `dotnet run --project Player -- [--scene MLogin]` loads the first scene and reads commands from standard
// input (see Session). Everything the game logs goes to standard output.
using System;

namespace Player
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string scene = Scenes.First;
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--scene" && i + 1 < args.Length) scene = args[++i];
				else
				{
					Console.Error.WriteLine("usage: Player [--scene <name>]   scenes: " + string.Join(", ", Scenes.Names));
					return 2;
				}
			}
			var session = new Session(Console.Out);
			session.Start(scene);
			session.Run(Console.In);
			return 0;
		}
	}
}
