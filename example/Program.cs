// The start: builds the scene, then reads one command a line from standard input and prints the
// screen after each, until quit, the end of the input, or the game quits (Application.Quit).
using System;

class Program
{
	static void Main()
	{
		Commands commands = new Commands();
		Console.WriteLine(commands.Screen());
		string line;
		while (!commands.Finished && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine();
			if (Console.IsInputRedirected)
				Console.WriteLine("> " + line);
			Console.WriteLine(commands.Run(line));
		}
	}
}
