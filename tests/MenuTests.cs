/*
 * Drives the menus through the Game fixture. Each test starts a scene, optionally with saved
 * progress, taps buttons or presses keys, and then checks the visible page, controller fields, UI
 * children or printed lines.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	[Fact]
	public void StartShowsTheMainMenuWithTheBannerHidden ()
	{
		using (var game = new Game ()) {
			Assert.Equal ("MainMenu", Game.Page);
			// With no taps at all, the banner is reported hidden and never shown.
			Assert.True (game.Printed ("banner 'banner-ad-unit' hidden"));
			Assert.False (game.Printed ("banner 'banner-ad-unit' shown"));
			Assert.Empty (Engine.Errors);
		}
	}

	[Fact]
	public void SoundButtonStopsAndRestartsMusicAndEffects ()
	{
		using (var game = new Game ().Run ("tap sound")) {
			AudioSource music = GameObject.Find ("Audio for background").GetComponent<AudioSource> ();
			AudioSource effects = GameObject.Find ("Audio Source").GetComponent<AudioSource> ();
			// One tap selects sprite 1 and stops both the music and the effects source. A second
			// tap brings back sprite 0 and both sounds.
			Assert.Same (Game.UI.soundButton [1], Game.UI.soundObj.sprite);
			Assert.False (music.isPlaying);
			Assert.False (effects.enabled);
			game.Run ("tap sound");
			Assert.Same (Game.UI.soundButton [0], Game.UI.soundObj.sprite);
			Assert.True (music.isPlaying);
			Assert.True (effects.enabled);
		}
	}

	[Fact]
	public void MoreAppsOpensTheAddress ()
	{
		using (var game = new Game ().Run ("tap more"))
			Assert.True (game.Printed ("[Application.OpenURL] https://example.com/more-apps"));
	}

	[Fact]
	public void EscapeQuitsFromTheMainMenuOnly ()
	{
		// On LevelSelection, escape does not quit. It quits only after "tap menu" has returned to
		// the main menu, and the quit is both printed and flagged on the host.
		using (var game = new Game ().Run ("tap play\nkey escape")) {
			Assert.False (game.Host.Quit);
			game.Run ("tap menu\nkey escape");
			Assert.True (game.Printed ("[Application.Quit]"));
			Assert.True (game.Host.Quit);
		}
	}

	[Fact]
	public void LevelSelectionOpensTheSavedLevelsAndScrollsToTheLast ()
	{
		// With WTP_Last_Level=5, buttons 0 to 4 are pressable and buttons 5 to 11 show their child
		// 3 and the house child 0. Only button 4, the last open level, shows child 0.
		using (var game = new Game ("WTP_Last_Level=5\nWTP_GameCompleted=1").Run ("tap play\nwait 5")) {
			Transform buttons = Game.UI.levelButton.transform;
			for (int i = 0; i < 12; i++) {
				Assert.Equal (i < 5, buttons.GetChild (i).GetComponent<Button> ().interactable);
				Assert.Equal (i >= 5, buttons.GetChild (i).GetChild (3).gameObject.activeSelf);
				Assert.Equal (i >= 5, Game.UI.House.transform.GetChild (i).GetChild (0).gameObject.activeSelf);
				Assert.Equal (i == 4, buttons.GetChild (i).GetChild (0).gameObject.activeSelf);
			}
			// The expected labels fit index + 1 plus 12 per completed game: here 4 + 1 + 12 = 17.
			// Elsewhere, the first button shows "1" with no completions and "13" after one.
			Assert.Equal ("17", buttons.GetChild (4).GetChild (2).GetChild (0).GetComponent<Text> ().text);
			Assert.True (game.Printed ("banner 'banner-ad-unit' shown"));
			Vector2 scrolled = Object.FindObjectsOfType<ScrollRect> () [0].normalizedPosition;
			// Compares squared distance, so the scroll position must lie within 0.01 of (0, 0.24).
			Assert.True (Vector2.SqrMagnitude (scrolled - new Vector2 (0, 0.24f)) < 0.0001f);
		}
	}

	[Fact]
	public void NoSavedProgressOpensTheFirstLevelOnly ()
	{
		// With an empty prefs file, only level 1 is open, so tapping level 2 leaves the page on
		// LevelSelection.
		using (var game = new Game ().Run ("tap play\ntap level 2")) {
			Assert.Equal (1, LevelManager.instance.lastUnlockedLevelNumber);
			Assert.Equal (0, LevelManager.instance.noOfTimeGameCompleted);
			Assert.Equal ("1", Game.UI.levelButton.transform.GetChild (0).GetChild (2).GetChild (0).GetComponent<Text> ().text);
			Assert.Equal ("LevelSelection", Game.Page);
		}
	}

	[Fact]
	public void LevelPopupLoadsTheLevelsArtAndShowsItsTasks ()
	{
		using (var game = new Game (Moves.AllOpen).Run ("tap play\ntap level 6")) {
			Assert.Equal ("LevelStartPopup", Game.Page);
			Assert.Equal ("Level 6", Game.UI.levelNumber.text);
			Assert.Contains ("Cody", Game.UI.info.text);
			// Level 6 uses index 5, since the popup sprites are indexed from zero.
			Assert.Same (Game.UI.fullCharacterForPopUp [5], Game.UI.characterLevelStartPopUp.GetComponent<Image> ().sprite);
			Transform layout = Game.UI.taskElementForLevelStartPopUp.transform.GetChild (1);
			Assert.True (layout.gameObject.activeSelf);
			Assert.Equal ("6", layout.GetChild (1).GetChild (0).GetComponent<Image> ().sprite.name);
			Assert.Equal ("2", layout.GetChild (2).GetChild (0).GetComponent<Image> ().sprite.name);
			Assert.Equal (8, Game.UI.sideViewSprite.Length);
			Assert.Equal (2, Game.UI.frontViewSpriteForBrush.Length);
		}
	}

	[Fact]
	public void LevelStartShowsTheCharacterAndOnlyTheCurrentTaskCanBePressed ()
	{
		using (var game = new Game (Moves.AllOpen).Run (Moves.Level (6))) {
			Assert.Equal ("LevelStart", Game.Page);
			Assert.Equal ("Character 6(Clone)", Game.UI.characterParent.transform.GetChild (0).name);
			Transform layout = Game.UI.taskElementForLevelStart.transform.GetChild (1);
			Assert.True (layout.GetChild (0).GetComponent<Button> ().interactable);
			Assert.False (layout.GetChild (1).GetComponent<Button> ().interactable);
			// Task 1 is not yet interactable, so tapping it keeps the page on LevelStart.
			game.Run ("tap task 1");
			Assert.Equal ("LevelStart", Game.Page);
		}
	}
}
