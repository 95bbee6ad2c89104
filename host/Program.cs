// The start: loads the Root scene and reads one command a line from standard input, or from the
// file named as argument. The save folder (Application.persistentDataPath) comes from --save DIR,
// else the GAME_SAVE_DIR environment variable, else ~/.catfactory.
using System;
using System.IO;

namespace Host
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string saveFolder = Environment.GetEnvironmentVariable("GAME_SAVE_DIR");
			string script = null;
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--save" && i + 1 < args.Length)
					saveFolder = args[++i];
				else
					script = args[i];
			}
			if (string.IsNullOrEmpty(saveFolder))
				saveFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".catfactory");

			Player.Start(saveFolder);
			Player player = new Player(Console.Out);
			TextReader input = script == null ? Console.In : File.OpenText(script);
			string line;
			while ((line = input.ReadLine()) != null)
			{
				if (!player.Execute(line))
					return 0;
			}
			// The input ended: the app is closed.
			player.Execute("quit");
			return 0;
		}
	}
}
