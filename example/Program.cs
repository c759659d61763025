using System;

/// <summary>
/// Starts one level: dotnet run --project example -- WORLD LEVEL [GAME], then a command a line.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		int world = 0, level = -1, game = 1;
		if (args.Length < 2 || !int.TryParse(args[0], out world) || world < 1 || world > 2
			|| !int.TryParse(args[1], out level) || level < 0 || level > (world == 1 ? 8 : 9)
			|| (args.Length > 2 && (!int.TryParse(args[2], out game) || game < 1 || game > 6)))
		{
			Console.WriteLine("usage: dotnet run --project example -- WORLD(1|2) LEVEL(0-8|0-9) [GAME(1-6)]");
			return 2;
		}
		Session session = new Session(world, level, game);
		string line;
		while ((line = Console.ReadLine()) != null)
			if (line.Trim().Length > 0)
				Console.WriteLine("> " + line.Trim() + Environment.NewLine + session.Run(line));
		return 0;
	}
}
