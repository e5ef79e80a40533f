using System;

/**
 * The start: `dotnet run --project play [--prefs FILE] [--size WxH]` runs Rotor from scene 0 with commands read
 * from standard input, one a line (see Host.Run).
 */
public static class Program {
	
	public static void Main(string[] args) {
		string prefs = "rotor.prefs";
		int width = 480, height = 800;
		for (int i = 0; i + 1 < args.Length; i += 2) {
			if (args[i] == "--prefs") {
				prefs = args[i + 1];
			}
			else if (args[i] == "--size") {
				string[] wh = args[i + 1].Split('x');
				width = int.Parse(wh[0]);
				height = int.Parse(wh[1]);
			}
		}
		Host host = new Host(prefs, width, height);
		Console.Write(host.Run(""));
		string line;
		while (!host.Quit && (line = Console.ReadLine()) != null) {
			Console.Write(host.Run(line));
		}
	}
}
