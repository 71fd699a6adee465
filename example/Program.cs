// The start: `dotnet run --project example [-- --build TYPE] [--prefs FILE] [--seed N] [--cube WAVE AXIS]`,
// then one command a line on standard input (see README.md).
using System;

public static class Program {
	public static int Main(string[] args) {
		string prefs = "playerprefs.txt", scene = "MainMenu";
		eEXTERNAL_Build_Type build = eEXTERNAL_Build_Type.Free;
		for (int i = 0; i < args.Length; i++) {
			if (args[i] == "--build") build = Enum.Parse<eEXTERNAL_Build_Type>(args[++i]);
			else if (args[i] == "--prefs") prefs = args[++i];
			else if (args[i] == "--seed") UnityEngine.Random.seed = int.Parse(args[++i]);
			else if (args[i] == "--cube") {
				scene = "Cube";
				Scenes.CubeWave = Enum.Parse<_WaveName>(args[++i]);
				Scenes.CubeAxis = Enum.Parse<_Axis>(args[++i]);
			}
		}
		Host.Start(prefs, build, scene);
		string line;
		while ((line = Console.ReadLine()) != null) {
			if (!Host.Execute(line)) break;
		}
		return 0;
	}
}
