// The start: dotnet run --project play [-- "Scene name"]. Reads one line a frame from standard input.
using System;

public static class Program {

	public static void Main (string[] args) {
		Engine engine = new Engine(Console.Out);
		engine.Load(args.Length > 0 ? args[0] : "TitleGUI");
		string line;
		while ((line = Console.ReadLine()) != null) {
			try {
				engine.Run(line);
			}
			catch (ArgumentException unknown) {
				Console.Error.WriteLine(unknown.Message);
			}
		}
	}
}
