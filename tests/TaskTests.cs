/*
 * Plays each kind of task to its end with scripted pointer, joystick and wait commands. Tests then
 * check the DrawingController counters and, through Done, that the page is back at LevelTask with
 * no engine errors. Most start from Moves.AllOpen so that any level can be chosen. Tasks ahead of
 * the one under test are either played or passed with Moves.Skip followed by "tap next".
 */
using UnityEngine;
using Xunit;

public class TaskTests
{
	/// <summary>
	/// Shared end check for every finished task.
	/// </summary>
	static void Done (Game game)
	{
		Assert.Equal ("LevelTask", Game.Page);
		Assert.Empty (Engine.Errors);
	}

	[Fact]
	public void BathLathersRinsesDriesAndCombs ()
	{
		// Level 1 needs no saved progress. Each stage is ended by releasing the pointer and
		// waiting 4.5 s, and the asserts track the tool order: Soap, Water, Dryer, then Comb.
		using (var game = new Game ().Run (Moves.Level (1) + "\ntap task 0\nwait 0.5\n" + Moves.Strokes)) {
			Assert.Equal (1f, Game.UI.healthBar.size);
			Assert.Equal (DrawingController.Tool.Soap, Game.Drawing.currentSelectedTool);
			game.Run ("up\nwait 4.5\n" + Moves.Strokes);
			Assert.Equal (DrawingController.Tool.Water, Game.Drawing.currentSelectedTool);
			Assert.Equal (1f, Game.UI.healthBar.size);
			game.Run ("up\nwait 4.5\n" + Moves.Spots);
			Assert.Equal (DrawingController.Tool.Dryer, Game.Drawing.currentSelectedTool);
			Assert.Equal (14, Game.Drawing.counterForDryer);
			game.Run ("up\nwait 4.5\n" + Moves.Spots);
			Assert.Equal (DrawingController.Tool.Comb, Game.Drawing.currentSelectedTool);
			Assert.Equal (1f, Game.UI.healthBar.size);
			Assert.NotEmpty (Object.FindObjectsOfType<HairFall> ());
			game.Run ("up\nwait 4.5");
			Done (game);
		}
	}

	[Fact]
	public void BrushingCleansTheTeeth ()
	{
		// Task 0 of level 2 is skipped, so task 1, brushing, can be played alone.
		using (var game = new Game (Moves.AllOpen).Run (Moves.Level (2) + "\ntap task 0\n" + Moves.Skip + "\ntap next\ntap task 1\n" + Moves.Brush)) {
			Assert.Equal (TaskType.Brush, Game.UI.currentTaskType);
			Assert.Equal (1f, Game.UI.healthBar.size);
			game.Run ("up\nwait 5");
			Done (game);
		}
	}

	[Fact]
	public void FeedingEatsFiveFoodsAndALetGoFoodGoesBack ()
	{
		// The second food is held while its plate moves along, then let go short of the mouth.
		using (var game = new Game (Moves.AllOpen).Run (Moves.Level (2) + "\ntap task 0\nwait 0.5\ndown -2.4 -3.3\nmove 0 -0.7\nup\nwait 1.5\n"
			+ "down -2 -3.3\nmove -1 -2\nwait 2\nup\nwait 2")) {
			// Unity's == on Vector3 compares with a small tolerance. The released food is expected
			// back at (-2.4, -3.3), where it was picked up.
			Assert.True (GameObject.Find ("FoodScreen(Clone)").transform.GetChild (1).GetChild (0).position == new Vector3 (-2.4f, -3.3f, 0));
			// Three more Food moves after the first give the counter of 4. The fifth one, on its
			// own, ends the task.
			game.Run (Moves.Food + "\nwait 1.5\n" + Moves.Food + "\nwait 1.5\n" + Moves.Food + "\nwait 1.5");
			Assert.Equal (4, Game.Drawing.counterForFood);
			Assert.Equal (new Vector3 (-2.4f, -3.6f, 0), GameObject.Find ("FoodScreen(Clone)").transform.GetChild (4).position);
			game.Run (Moves.Food + "\nwait 5");
			Assert.Equal (5, Game.Drawing.counterForFood);
			Done (game);
		}
	}

	[Fact]
	public void NailCutterCutsFourNails ()
	{
		using (var game = new Game (Moves.AllOpen).Run (Moves.Level (3) + "\ntap task 0\n" + Moves.Nails)) {
			Assert.Equal (4, Game.Drawing.counterForNailCut);
			game.Run ("up\nwait 5");
			Done (game);
		}
	}

	[Fact]
	public void AntiVirusBottleKillsTenViruses ()
	{
		using (var game = new Game (Moves.AllOpen).Run (Moves.Level (4) + "\ntap task 0\nwait 1\n" + Moves.Scope)) {
			Assert.True (Game.UI.BG [2].activeSelf);
			// The pointer is held at the origin for 25 s before release.
			game.Run ("down 2.2 -4.2\nmove 0 0\nwait 25\nup\nwait 5");
			Assert.Equal (10, Game.Drawing.counterForVirus);
			Done (game);
		}
	}

	[Fact]
	public void XrayGoesFromTheScopeThroughEveryTool ()
	{
		// A single press, drag to the origin and release, followed by a 3 s wait. The test repeats
		// it as often as each stage needs: 3 times with an extra tap sequence, then 2, then 9.
		const string drop = "down 1.5 -3\nmove 0 0\nup\nwait 3\n";
		using (var game = new Game (Moves.AllOpen).Run (Moves.Level (6) + "\ntap task 0\nwait 1\n" + Moves.Scope + "\njoy 0.2 -1\nwait 1.5\njoy up\nwait 2.5")) {
			Assert.True (Game.UI.xRayTool.activeSelf);
			game.Run (drop + "wait 1\ndown 1.5 -3\nmove 0 0\nup\nwait 0.5\ndown 0 2\nup\nwait 3\n" + drop + drop);
			Assert.True (Game.UI.BG [8].activeSelf);
			game.Run (drop + drop);
			Assert.True (Game.UI.BG [7].activeSelf);
			game.Run (drop + drop + drop + drop + drop + drop + drop + drop + drop + "wait 3");
			Assert.Equal (10, Game.Drawing.counterForVirus);
			Done (game);
		}
	}

	[Fact]
	public void DropperRemovesThreeGerms ()
	{
		using (var game = new Game (Moves.AllOpen).Run (Moves.Level (7) + "\ntap task 0\nwait 1\n" + Moves.Scope + "\n" + Moves.Glass)) {
			Assert.True (Game.UI.gameController.GetComponent<DrawingController> ().Tools.transform.GetChild (8).gameObject.activeSelf);
			game.Run ("down 2.2 -4.2\nmove 0 0.8\nup\nwait 3\ndown 2.2 -4.2\nmove 1.2 1.4\nup\nwait 3\ndown 2.2 -4.2\nmove -1.2 1.4\nup\nwait 6");
			Assert.Equal (3, Game.Drawing.counterForLice);
			Done (game);
		}
	}

	[Fact]
	public void LaserFadesThreeGerms ()
	{
		using (var game = new Game (Moves.AllOpen).Run (Moves.Level (8) + "\ntap task 0\nwait 1\n" + Moves.Scope + "\n" + Moves.Glass)) {
			game.Run ("down 2.2 -4.2\nmove 0 0.8\nup\nwait 3.5\ndown 2.2 -4.2\nmove 1.2 1.4\nup\nwait 3.5\ndown 2.2 -4.2\nmove -1.2 1.4\nup\nwait 7");
			Assert.Equal (3, Game.Drawing.counterForLice);
			Done (game);
		}
	}

	[Fact]
	public void ForcepsPutThreeLiceInTheTray ()
	{
		using (var game = new Game (Moves.AllOpen).Run (Moves.Level (10) + "\ntap task 0\n" + Moves.Brush + "\nup\nwait 5\ntap next\ntap task 1\n"
			+ Moves.Skip + "\ntap next\ntap task 2\nwait 1\n" + Moves.Scope + "\n" + Moves.Glass)) {
			// Each path ends at (2, 3). The third press is not released, so the tray slots are
			// checked while it is still held.
			game.Run ("down 2.2 -4.2\nmove 0 0.8\nmove 2 3\nup\nwait 3\ndown 2.2 -4.2\nmove 1.2 1.4\nmove 2 3\nup\nwait 3\ndown 2.2 -4.2\nmove -1.2 1.4\nmove 2 3");
			foreach (Transform slot in MoveTool.instance.tray.transform.GetChild (1))
				Assert.True (slot.gameObject.activeSelf);
			game.Run ("up\nwait 6");
			Assert.Equal (3, Game.Drawing.counterForLice);
			Done (game);
		}
	}

	[Fact]
	public void SurgeryClearsFourStagesOnLevels11And12 ()
	{
		string sweep = "";
		// Nine rows with alternating direction, and y rising by 0.4 from -1.6. Row 0 gives "move
		// -1.7 -1.6" then "move 1.7 -1.6", and row 8 ends at y 1.6. The invariant culture keeps
		// the decimal point in every locale.
		for (int row = 0; row < 9; row++)
			sweep += string.Format ("move {0} {1}\nmove {2} {1}\n", row % 2 == 0 ? "-1.7" : "1.7", (-1.6 + 0.4 * row).ToString ("0.0", System.Globalization.CultureInfo.InvariantCulture), row % 2 == 0 ? "1.7" : "-1.7");
		// Four presses starting at x -2.2, -0.8, 0.6 and 2, each followed by a wait. The last one
		// sweeps the rows above.
		string stages = "down -2.2 -4\nmove -1 1.5\nwait 0.5\nmove 1 1.5\nwait 0.5\nup\nwait 3\ndown -0.8 -4\nmove -1 0\nmove 1 0\nwait 1\nup\nwait 3\n"
			+ "down 0.6 -4\nmove -1 0\nmove 1 0\nwait 0.5\nup\nwait 3\ndown 2 -4\n" + sweep + "up\nwait 6";
		using (var game = new Game (Moves.AllOpen).Run (Moves.Level (11) + "\ntap task 0\n" + Moves.Skip + "\ntap next\ntap task 1\nwait 1\n" + Moves.Scope + "\n" + stages)) {
			Assert.Equal (4, Game.Drawing.counterForVirus);
			Done (game);
			// The burst ran once, and the jingle, muted by the skipped feeding, plays again.
			Assert.False (Game.UI.particleEffect.emit);
			Assert.True (Game.UI.jingleSound.enabled);
			string feed = "wait 0.5";
			for (int food = 0; food < 5; food++)
				feed += "\n" + Moves.Food + "\nwait 1.5";
			// Substring(9) drops "tap play\n" from the level script, since "tap levels" already
			// opens the selection page. Level 12 then runs nails, five foods, brushing and the
			// surgery stages.
			game.Run ("tap next\ntap levels\n" + Moves.Level (12).Substring (9) + "\ntap task 0\n" + Moves.Nails + "\nup\nwait 5\ntap next\ntap task 1\n" + feed
				+ "\nwait 5\ntap next\ntap task 2\n" + Moves.Brush + "\nup\nwait 5\ntap next\ntap task 3\nwait 1\n" + Moves.Scope + "\n" + stages);
			Assert.Equal (4, Game.Drawing.counterForVirus);
			Done (game);
			game.Run ("tap next\ntap levels");
			// Completing level 12 resets the last open level to 1 and counts one completed game.
			Assert.Equal (1, LevelManager.instance.lastUnlockedLevelNumber);
			Assert.Equal (1, LevelManager.instance.noOfTimeGameCompleted);
			Assert.Equal ("13", Game.UI.levelButton.transform.GetChild (0).GetChild (2).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text);
		}
	}
}
