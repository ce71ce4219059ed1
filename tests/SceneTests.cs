/*
 * Walks through the menu scenes (Intro, Menu, Settings, Credits, LevelSelect, Tutorial and
 * Unlocked) by loading one with Game.Load and feeding key lines. It then checks the loaded scene
 * name, text meshes, cursor positions and the PlayerPrefs those scenes write. CursorX reads the
 * world x of a named selection object.
 */
using UnityEngine;
using Xunit;

public class SceneTests {
	static float CursorX(string name) { return Game.Find(name).transform.position.x; }

	[Fact]
	public void IntroJittersTheLogoThenLoadsTheMenu() {
		Game.Load("Intro");
		Game.Run("100");
		Transform logo = Game.Find("logo").transform;
		// The logo must have been scaled or tilted during the first 100 frames.
		Assert.True(logo.localScale != new Vector3(1f, 1f, 1f) || logo.localEulerAngles.z != 0f);
		Assert.Equal("Intro", Game.Scene);
		Game.Run("25");
		// The Menu loads between frame 100 and frame 125.
		Assert.Equal("Menu", Game.Scene);
	}

	[Fact]
	public void MenuMovesAmongTheSlotsAndOpensOneAfterADelay() {
		Game.Load("Menu");
		Game.Run("1");
		// The first Menu frame writes the default volumes 1 and 0.8 and picks track1.
		Assert.Equal(1f, PlayerPrefs.GetFloat("musicVol"));
		Assert.Equal(0.8f, PlayerPrefs.GetFloat("sfxVol"));
		Assert.Equal("track1", MainMenu_scr.musicTrack1.name);
		Color start = Game.Find("Main Camera").GetComponent<Camera>().backgroundColor;
		Game.Run("1 RightArrow");
		Game.Run("30");
		// One press moves the cursor to x -14 once it has settled over 30 frames.
		Assert.Equal(-14f, CursorX("txtSelection"), 1);
		Assert.NotEqual(start, Game.Find("Main Camera").GetComponent<Camera>().backgroundColor);
		Game.Run("1 Return");
		// Return opens the slot with a delay: the scene is still Menu after 17 frames and Settings
		// after 19.
		Game.Run("16");
		Assert.Equal("Menu", Game.Scene);
		Game.Run("2");
		Assert.Equal("Settings", Game.Scene);
	}

	[Fact]
	public void AHeldKeyRepeatsAfterItsWait() {
		Game.Load("Menu");
		Game.Run("22 RightArrow");
		Game.Run("30");
		// A 22-frame hold ends on the same slot that a single press reaches in the previous test.
		Assert.Equal(-14f, CursorX("txtSelection"), 1);
		Game.Run("23 RightArrow");
		Game.Run("30");
		Assert.Equal(-21f, CursorX("txtSelection"), 1);
	}

	[Fact]
	public void MenuQuitsOnEscapeAndWipesEverythingOnR() {
		Game.Load("Menu");
		// Escape in the Menu makes Host.Run report false.
		Assert.False(Host.Run("1 Escape"));
		Game.Load("Menu");
		PlayerPrefs.SetInt("Unlocked", 4);
		// R sets Engine.quit and deletes every saved key.
		Game.Run("1 R");
		Assert.True(Engine.quit);
		Assert.False(PlayerPrefs.HasKey("Unlocked"));
	}

	[Fact]
	public void CreditsReturnToTheMenu() {
		Game.Load("Credits");
		Game.Run("5");
		Game.Run("1 Escape");
		Assert.Equal("Menu", Game.Scene);
	}

	[Fact]
	public void SettingsChangeTheVolumesAndResetProgress() {
		Game.Load("Settings");
		PlayerPrefs.SetFloat("musicVol", 1f);
		PlayerPrefs.SetFloat("sfxVol", 0.8f);
		PlayerPrefs.SetInt("Unlocked", 4);
		Game.Run("10 LeftArrow");
		// Ten frames of LeftArrow lower the music from 100% to 80%.
		Assert.Equal("80%", Game.Text("txtMusicVolV"));
		Game.Run("1 DownArrow");
		Game.Run("5 RightArrow");
		// Five frames of RightArrow raise the effects from 80% to 90%.
		Assert.Equal("90%", Game.Text("txtSFXVolV"));
		Assert.Null(Game.Find("hint"));
		Game.Run("1 DownArrow");
		Game.Run("1 RightArrow");
		Assert.Equal("Yes", Game.Text("txtResetV"));
		// The hint appears only while the reset toggle reads Yes.
		Assert.NotNull(Game.Find("hint"));
		Game.Run("1 Return");
		Assert.Equal("Menu", Game.Scene);
		// Confirming the reset returns to the Menu and sets Unlocked back to 1, but keeps the new
		// effects volume 0.9.
		Assert.Equal(1, PlayerPrefs.GetInt("Unlocked"));
		Assert.Equal(0.9f, PlayerPrefs.GetFloat("sfxVol"), 3);
	}

	[Fact]
	public void LeavingTheResetRowClearsItsToggle() {
		Game.Load("Settings");
		Game.Run("1 DownArrow");
		Game.Run("1");
		Game.Run("1 DownArrow");
		Game.Run("1 LeftArrow");
		Assert.Equal("Yes", Game.Text("txtResetV"));
		Game.Run("1 UpArrow");
		Game.Run("1 DownArrow");
		// Leaving the reset row and coming back shows No again.
		Assert.Equal("No", Game.Text("txtResetV"));
		Game.Run("1 Escape");
		Assert.Equal("Menu", Game.Scene);
	}

	[Fact]
	public void LevelSelectShowsTheUnlockedSlotsAndStartsOne() {
		Game.Load("LevelSelect");
		PlayerPrefs.SetInt("Unlocked", 3);
		PlayerPrefs.SetInt("BestEasy", 12);
		Game.Run("1");
		// With Unlocked 3 the Ultra slot is named and its lock hidden, while the time attack and
		// YOLO slots stay locked.
		Assert.Equal("Ultra", Game.Text("txtUltra"));
		Assert.Equal("Locked", Game.Text("txtTimeAttack"));
		Assert.Null(Game.Find("lockUltra").GetComponent<SpriteRenderer>().sprite);
		Assert.NotNull(Game.Find("lockYOLO").GetComponent<SpriteRenderer>().sprite);
		Assert.Equal("How do I play this thing ?", Game.Text("txtDescription"));
		Game.Run("1 RightArrow");
		Game.Run("1");
		Assert.Equal("Be Gentle", Game.Text("txtDescription"));
		// The second slot is easy: it reads its high score from BestEasy, and starting it stores
		// Diffi 2.
		Assert.Equal("High Score : 12", Game.Text("txtHighScore"));
		Game.Run("1 Return");
		Game.Run("18");
		Assert.Equal("Play", Game.Scene);
		Assert.Equal(2, PlayerPrefs.GetInt("Diffi"));
	}

	[Fact]
	public void TheCursorCannotReachALockedSlot() {
		Game.Load("LevelSelect");
		PlayerPrefs.SetInt("Unlocked", 3);
		for (int i = 0; i < 4; i++) {
			Game.Run("1 RightArrow");
			Game.Run("1");
		}
		// Four presses stop at the last unlocked slot, the third.
		Assert.Equal("Watch Me Die", Game.Text("txtDescription"));
		Game.Run("1 Escape");
		Assert.Equal("Menu", Game.Scene);
	}

	[Fact]
	public void TutorialStartsEasyAfterBothKeysAreHeld() {
		Game.Load("Tutorial");
		Game.Run("20 LeftArrow");
		// The held key grows past 0.48 while the other stays at 0.4.
		Assert.True(Game.Find("key_a").transform.localScale.x > 0.48f);
		Assert.Equal(0.4f, Game.Find("key_d").transform.localScale.x, 3);
		Game.Run("15 LeftArrow RightArrow");
		// Both keys held for 15 frames are not yet enough. The 16th frame starts Play on easy and
		// unlocks up to 2.
		Assert.Equal("Tutorial", Game.Scene);
		Game.Run("1 LeftArrow RightArrow");
		Assert.Equal("Play", Game.Scene);
		Assert.Equal(2, PlayerPrefs.GetInt("Diffi"));
		Assert.Equal(2, PlayerPrefs.GetInt("Unlocked"));
		Game.Load("Tutorial");
		// Escape skips the tutorial to LevelSelect.
		Game.Run("1 Escape");
		Assert.Equal("LevelSelect", Game.Scene);
	}

	[Fact]
	public void UnlockedRaisesTheDifficultyAndReturns() {
		Game.Load("Unlocked", 2);
		PlayerPrefs.SetInt("Unlocked", 3);
		Game.Run("1 Return");
		Assert.Equal("LevelSelect", Game.Scene);
		// Return raises Diffi from 2 to 3 and goes to LevelSelect.
		Assert.Equal(3, PlayerPrefs.GetInt("Diffi"));
	}

	[Fact]
	public void AfterYoloTheGameCompleteScreenKeepsTheDifficulty() {
		Game.Load("Unlocked", 4);
		PlayerPrefs.SetInt("Unlocked", 5);
		Game.Run("1");
		// With Unlocked 5 after difficulty 4, the gameComplete object shows in place of the title,
		// and leaving keeps Diffi at 4.
		Assert.NotNull(Game.Find("gameComplete"));
		Assert.Null(Game.Find("title"));
		Game.Run("1 Escape");
		Assert.Equal("LevelSelect", Game.Scene);
		Assert.Equal(4, PlayerPrefs.GetInt("Diffi"));
	}
}
