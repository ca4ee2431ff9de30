/*
 * Wraps a fresh scene of the example for a single test. The constructor writes the given saved
 * progress to a new temp file, sends every Engine.Output line into Lines, and starts a Host on
 * that file. Run passes commands to the host one line at a time, and Printed and Count search the
 * captured lines. Dispose deletes the file and sends output back to the console. Engine.Output and
 * the controller instances are static, so tests must not run in parallel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// A fresh scene of the example, its saved progress in a file of its own, and what it printed.
public sealed class Game : IDisposable
{
	public readonly List<string> Lines = new List<string> ();
	public readonly string Prefs = Path.GetTempFileName ();
	public Host Host;

	public Game (string saved = "")
	{
		File.WriteAllText (Prefs, saved);
		Engine.Output = Lines.Add;
		Host = Host.Start (Prefs);
	}

	public Game Run (string commands)
	{
		foreach (string line in commands.Split ('\n'))
			Host.Run (line);
		return this;
	}

	public Game Restart ()
	{
		// Only the host is replaced: Lines, the prefs file and the Engine.Output hook stay, so
		// output from before and after the restart lands in the same list.
		Host = Host.Start (Prefs);
		return this;
	}

	public bool Printed (string text) { return Lines.Exists (l => l.Contains (text)); }
	/// <summary>
	/// Counts matching lines, not occurrences: a line holding the text twice adds one.
	/// </summary>
	public int Count (string text) { return Lines.FindAll (l => l.Contains (text)).Count; }

	public static UIController UI { get { return UIController.instance; } }
	public static DrawingController Drawing { get { return DrawingController.instance; } }
	public static string Page { get { return UI.GetCurrentVisiblePage (); } }

	public void Dispose ()
	{
		File.Delete (Prefs);
		Engine.Output = Console.WriteLine;
	}
}

// The player's moves, as typed into the example.
public static class Moves
{
	public const string AllOpen = "WTP_Last_Level=12";
	public const string Scope = "down 2.2 -4.2\nmove 0 0\nup\nwait 1\ntap slider\nwait 5";
	public const string Glass = "joy 0.59 0.8\nwait 1\njoy up\nwait 3";
	public const string Skip = "tap skip\ntap yes\nwait 5";
	public const string Strokes = "down 2.2 -4.2\nmove -2.6 -1.8\nmove 2.6 -1.8\nmove 2.6 -1.2\nmove -2.6 -1.2\nmove -2.6 -0.6\nmove 2.6 -0.6\n"
		+ "move 2.6 0\nmove -2.6 0\nmove -2.6 0.6\nmove 2.6 0.6\nmove 2.6 1.2\nmove -2.6 1.2";
	public const string Spots = "down 2.2 -4.2\nmove -2.2 -1.2\nmove 2.2 -1.2\nmove 2.2 0\nmove -2.2 0";
	public const string Brush = "wait 3\ndown 2.2 -4.2\nmove -2.7 -1.3\nmove -0.3 -1.3\nmove -0.3 -0.7\nmove -2.7 -0.7\nmove -2.7 -0.1\n"
		+ "move -0.3 -0.1\nmove -0.3 0.4\nmove -2.7 0.4";
	public const string Nails = "wait 3\ndown 2.2 -4.2\nmove -2.4 0.56\nmove -0.6 0.56";
	public const string Food = "down -2.4 -3.3\nmove 0 -0.7\nup\nwait 2.5";

	public static string Level (int level) { return "tap play\ntap level " + level + "\ntap start"; }
}
