using System;

// The start: reads commands from standard input, one a line, and prints what they show.
public static class Program {
	public static void Main () {
		Host.Start ();
		Console.Write (Host.Do (""));
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Console.Write (Host.Do (line));
		}
	}
}
