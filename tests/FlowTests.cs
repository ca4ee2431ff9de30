/*
 * Drives the whole game through scripted input and checks what follows. Each test builds a Game
 * from saved prefs text, then runs lines such as tap, wait, down, move and up, many of them built
 * by Moves. It then reads Game.Page, objects on Game.UI, LevelManager.instance, the prefs file or
 * the printed log. Run returns the game, so setup and the first moves chain in one expression, and
 * later Run calls continue the same session. Restart followed by Run shows what a new start makes
 * of the progress already saved, and each Game is disposed at the end of its using block.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FlowTests
{
	/// <summary>
	/// Takes child count-1 of the task-list panel, then the task's entry and that entry's child 1,
	/// whose activeSelf the tests read as the tick; the level 3 tests pass count 1 and the level 5
	/// test passes 2.
	/// </summary>
	static GameObject Tick (int task, int count = 1)
	{
		return Game.UI.taskElementForLevelTask.transform.GetChild (count - 1).GetChild (task).GetChild (1).gameObject;
	}

	[Fact]
	public void SkipNoGoesBackAndSkipYesEndsTheTaskUnticked ()
	{
		using (var game = new Game ("WTP_Last_Level=3").Run (Moves.Level (3) + "\ntap task 0\nwait 1\ntap skip")) {
			// Tapping skip during the task opens the skip panel, and "tap no" closes it without
			// leaving the running nail task.
			Assert.True (Game.UI.SkipPanel.activeSelf);
			game.Run ("tap no\nwait 1");
			Assert.False (Game.UI.SkipPanel.activeSelf);
			Assert.Equal (TaskType.NailCut, Game.UI.currentTaskType);
			Assert.Equal ("MainGamePlay", Game.Page);
			game.Run (Moves.Skip);
			Assert.Equal ("LevelTask", Game.Page);
			Assert.False (Tick (0).activeSelf);
			game.Run ("tap next");
			Assert.Equal ("LevelClear", Game.Page);
			// With the task skipped rather than done, the unlocked level stays at the saved 3; the
			// next test saves 4 after the same level is finished.
			Assert.Equal (3, LevelManager.instance.lastUnlockedLevelNumber);
		}
	}

	[Fact]
	public void TaskListTicksTheDoneTaskAndReplaysOrStartsTheNext ()
	{
		using (var game = new Game (Moves.AllOpen).Run (Moves.Level (5) + "\ntap task 0\n" + Moves.Nails + "\nup\nwait 5")) {
			Assert.True (Tick (0, 2).activeSelf);
			Assert.False (Tick (1, 2).activeSelf);
			game.Run ("tap replay-task\nwait 1");
			Assert.Equal (TaskType.NailCut, Game.UI.currentTaskType);
			// After replay, child 1 of the character parent is a fresh copy of the hand, named by
			// Instantiate's "(Clone)" suffix.
			Assert.Equal ("Nail Hand 5(Clone)", Game.UI.characterParent.transform.GetChild (1).name);
			game.Run (Moves.Skip + "\ntap next");
			Assert.Equal ("LevelStart", Game.Page);
			Transform layout = Game.UI.taskElementForLevelStart.transform.GetChild (1);
			// On the level start page the done first task is no longer tappable, while the second
			// one is.
			Assert.False (layout.GetChild (0).GetComponent<Button> ().interactable);
			Assert.True (layout.GetChild (1).GetComponent<Button> ().interactable);
		}
	}

	[Fact]
	public void ClearingTheLastTaskUnlocksAndSavesTheNextLevel ()
	{
		using (var game = new Game ("WTP_Last_Level=3").Run (Moves.Level (3) + "\ntap task 0\n" + Moves.Nails + "\nup\nwait 5\ntap next")) {
			Assert.Equal ("LevelClear", Game.Page);
			Assert.True (Game.UI.ballon.activeSelf);
			Assert.Contains ("WTP_Last_Level=4", File.ReadAllText (game.Prefs));
			game.Run ("tap replay-level");
			Assert.Equal ("LevelStartPopup", Game.Page);
			Assert.Equal ("Level 3", Game.UI.levelNumber.text);
			// Button index 3 is level 4, now open after the save, and index 4 is level 5, still
			// locked.
			game.Restart ().Run ("tap play");
			Assert.True (Game.UI.levelButton.transform.GetChild (3).GetComponent<Button> ().interactable);
			Assert.False (Game.UI.levelButton.transform.GetChild (4).GetComponent<Button> ().interactable);
		}
	}

	[Fact]
	public void TheRunCounterStartsAgainAfterThree ()
	{
		using (var game = new Game ("WTP_Last_Level=12\nWTP_GameCompleted=3").Run ("tap play\ntap level 12")) {
			// With level 12 reached and the completion count at 3, the check wraps the unlocked
			// level back to 1 and the count to 0.
			LevelManager.instance.CheckLastUnlockNumber ();
			Assert.Equal (1, LevelManager.instance.lastUnlockedLevelNumber);
			Assert.Equal (0, LevelManager.instance.noOfTimeGameCompleted);
			game.Restart ().Run ("tap play");
			Assert.Equal ("1", Game.UI.levelButton.transform.GetChild (0).GetChild (2).GetChild (0).GetComponent<Text> ().text);
			Assert.False (Game.UI.levelButton.transform.GetChild (1).GetComponent<Button> ().interactable);
		}
	}

	[Fact]
	public void ReplayingAnEarlierLevelKeepsTheUnlockedOne ()
	{
		foreach (string saved in new [] { "WTP_Last_Level=6", Moves.AllOpen })
			using (var game = new Game (saved).Run ("tap play\ntap level 3")) {
				int unlocked = LevelManager.instance.lastUnlockedLevelNumber;
				LevelManager.instance.CheckLastUnlockNumber ();
				Assert.Equal (unlocked, LevelManager.instance.lastUnlockedLevelNumber);
				Assert.Equal (0, LevelManager.instance.noOfTimeGameCompleted);
			}
	}

	[Fact]
	public void InterstitialShowsOnTheTaskListAtMostOnceAMinute ()
	{
		string nails = "tap task 0\n" + Moves.Nails + "\nup\nwait 5";
		using (var game = new Game (Moves.AllOpen).Run (Moves.Level (3) + "\n" + nails + "\ntap replay-task\n" + Moves.Nails.Substring (7) + "\nup\nwait 5")) {
			// Both visits to the task list fall within a minute, so only one interstitial is
			// shown; after wait 60 the third visit shows the second.
			Assert.Equal (1, game.Count ("interstitial 'interstitial-ad-unit' shown"));
			Assert.True (game.Printed ("InterstitialAdClosed event received."));
			game.Run ("wait 60\ntap replay-task\n" + Moves.Nails.Substring (7) + "\nup\nwait 5");
			Assert.Equal (2, game.Count ("interstitial 'interstitial-ad-unit' shown"));
		}
	}

	[Fact]
	public void ScrubbingTheSameSpotTwiceCountsItOnce ()
	{
		using (var game = new Game ().Run (Moves.Level (1) + "\ntap task 0\nwait 0.5\ndown 2.2 -4.2\nmove 0 -1\nmove 0.5 -1")) {
			PercentageCalculation body = Game.UI.gameController.transform.GetChild (0).GetComponent<PercentageCalculation> ();
			int once = body.countColorArea;
			Assert.True (once > 0);
			game.Run ("move 0 -1\nmove 0.5 -1");
			// Going over the same points again adds nothing to countColorArea, so an area is
			// counted only once.
			Assert.Equal (once, body.countColorArea);
		}
	}

	[Fact]
	public void SurgeryStageWithDirtLeftDoesNotAdvance ()
	{
		using (var game = new Game (Moves.AllOpen).Run (Moves.Level (11) + "\ntap task 0\n" + Moves.Skip + "\ntap next\ntap task 1\nwait 1\n" + Moves.Scope
			+ "\ndown -2.2 -4\nmove -1 1.5\nwait 0.5\nup\nwait 3")) {
			// After the first stroke toward x -1 the counter stays 0 and the stage does not
			// advance; the second stroke toward x 1 brings it to 1.
			Assert.Equal (0, Game.Drawing.counterForVirus);
			game.Run ("down -2.2 -4\nmove 1 1.5\nwait 0.5\nup\nwait 3");
			Assert.Equal (1, Game.Drawing.counterForVirus);
		}
	}
}
