// How the game starts here: dotnet run --project example -- [SCENE]. It opens the scene (MainScene
// when none is named), then takes one typed line at a time, printing the screen after each.
using System;

public static class Program {
	public static void Main(string[] args) {
		Scenes.Register();
		Host.Open(args.Length > 0 ? args[0] : Constants.SCENE_MAIN);
		Console.Write(Host.Screen());
		string line;
		while ((line = Console.ReadLine()) != null) {
			if (line.Trim().Length == 0) {
				continue;
			}
			Console.WriteLine("> " + line.Trim());
			string said = Host.Command(line.Trim());
			if (said != null) {
				Console.WriteLine(said);
			}
			Console.Write(Host.Screen());
		}
	}
}
