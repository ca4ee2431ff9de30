// Unity's part: builds the scene's objects, then runs frames on the commands typed on standard input
// (see ../README.md), printing what the stand-ins print and what `show` asks for.
using System;

public static class Program
{
	public static void Main ()
	{
		Host host = Host.Start ();
		string line;
		while (!host.Quit && (line = Console.ReadLine ()) != null)
			host.Run (line);
	}
}
