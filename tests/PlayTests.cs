/*
 * Plays the Play scene through Game.Load with a difficulty, then drives the ship with key lines.
 * It checks the ship, camera, chunk grid, score texts and saved prefs. Difficulty 2 keeps its best
 * under BestEasy, 3 gives the Ultra tuning and 4 shows a timer. Holding LeftArrow and RightArrow
 * together is the ramming input. The helpers place copies of prefabs held by the chunk generator,
 * and Ahead puts one on the ship's next position so the next frames collide with it.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PlayTests {
	static Player_scr Ship { get { return Game.Find("Player").GetComponent<Player_scr>(); } }
	/// <summary>
	/// The Generator's chunkGen prefab carries the chuckGenerator_scr whose block and blade prefabs
	/// the tests place.
	/// </summary>
	static chuckGenerator_scr Chunk { get { return Game.Find("Generator").GetComponent<Generation_scr>().chunkGen.GetComponent<chuckGenerator_scr>(); } }

	static GameObject Place(GameObject prefab, Vector3 at) { return (GameObject)Object.Instantiate(prefab, at, Quaternion.identity); }

	// Where the ship will be on the next frame.
	static GameObject Ahead(GameObject prefab) { return Place(prefab, Ship.transform.position + Ship.deltaMovement); }

	static List<Vector3> Children(GameObject parent) {
		// Positions of the objects whose direct parent is the given one, in Engine.objects order.
		return Engine.objects.FindAll(o => o.transform.parent == parent.transform).ConvertAll(o => o.transform.position);
	}

	[Fact]
	public void TheShipFliesTurnsAndRams() {
		Game.Load("Play", 2);
		Game.Run("10");
		Vector3 start = Ship.transform.position;
		// Difficulty 2 flies at 0.3 per frame, starting straight up from x 0.
		Assert.Equal(0.3f, Ship.deltaMovement.magnitude, 3);
		Assert.True(start.y > 2.5f && Mathf.Abs(start.x) < 0.01f);
		Game.Run("10 LeftArrow");
		Assert.True(Ship.transform.position.x < -0.2f);
		float heading = Ship.deltaMovement.x;
		Game.Run("5 RightArrow");
		Assert.True(Ship.deltaMovement.x > heading);
		Game.Run("30 LeftArrow RightArrow");
		Assert.True(Ship.rageActive);
		// Ramming raises the speed to 0.8 and zooms the camera out past size 12.
		Assert.Equal(0.8f, Ship.deltaMovement.magnitude, 3);
		Assert.True(Game.Find("Main Camera").GetComponent<Camera>().orthographicSize > 12f);
		Assert.True(Vector2.Distance(Game.Find("Main Camera").transform.position, Ship.transform.position) < 10f);
		Assert.True(Game.Find("Chaser").transform.position.y > -19f);
	}

	[Fact]
	public void UltraScalesTheTuningAndSpinsTheCamera() {
		Game.Load("Play", 3);
		Game.Run("30");
		// Ultra's 0.45 is 1.5 times the 0.3 of difficulty 2.
		Assert.Equal(0.45f, Ship.deltaMovement.magnitude, 3);
		Assert.NotEqual(0f, Game.Find("Main Camera").transform.localEulerAngles.z);
	}

	[Fact]
	public void CrossingChunkBordersMovesTheGrid() {
		Game.Load("Play", 2);
		Game.Run("1");
		// Six chunks exist at the start.
		Assert.Equal(6, Engine.objects.FindAll(o => o.name == "chunk(Clone)").Count);
		Ship.transform.position = new Vector3(70f, 10f, 0f);
		Game.Run("1");
		List<GameObject> chunks = Engine.objects.FindAll(o => o.name == "chunk(Clone)");
		// Crossing the x border leaves seven chunks, none left of x 0, with three in the column at
		// x 80.
		Assert.Equal(7, chunks.Count);
		Assert.DoesNotContain(chunks, c => c.transform.position.x < 0f);
		Assert.Equal(3, chunks.FindAll(c => c.transform.position.x == 80f).Count);
		// A diagonal step, across an x and a y border in one frame, moves both.
		Ship.transform.position = new Vector3(110f, 50f, 0f);
		Game.Run("2");
		chunks = Engine.objects.FindAll(o => o.name == "chunk(Clone)");
		Assert.DoesNotContain(chunks, c => c.transform.position.x < 40f || c.transform.position.y < 0f);
		Assert.Equal(3, chunks.FindAll(c => c.transform.position.x == 120f).Count);
		Assert.Equal(3, chunks.FindAll(c => c.transform.position.y == 80f).Count);
	}

	[Fact]
	public void TheSameSeedGivesTheSameChunk() {
		Game.Load("Play", 2);
		Game.Run("1");
		GameObject prefab = Game.Find("Generator").GetComponent<Generation_scr>().chunkGen;
		// With seed 7, two chunks at the same place get identical children. A chunk 40 units over
		// gets a different layout, compared by offsets from each chunk's origin.
		GlobalData_scr.seed = 7;
		GameObject a = Place(prefab, new Vector3(40f, 120f, 0f));
		GameObject b = Place(prefab, new Vector3(40f, 120f, 0f));
		GameObject c = Place(prefab, new Vector3(80f, 120f, 0f));
		Game.Run("1");
		Assert.NotEmpty(Children(a));
		Assert.Equal(Children(a), Children(b));
		Assert.NotEqual(Children(a).ConvertAll(p => p.x - 40f), Children(c).ConvertAll(p => p.x - 80f));
	}

	[Fact]
	public void RammingDropsABladeAhead() {
		Game.Load("Play", 2);
		Game.Run("1");
		Game.Run("40 LeftArrow RightArrow");
		GameObject dropped = Engine.objects.Find(o => o.GetComponent<blade_scr>() != null && o.GetComponent<timeDeath_scr>() != null);
		// The dropped blade is the one carrying timeDeath_scr, and it lands more than 40 units
		// ahead of the ship.
		Assert.True(dropped.transform.position.y > Ship.transform.position.y + 40f);
	}

	[Fact]
	public void BlocksOnScreenMoveWithTheMusic() {
		Game.Load("Play", 2);
		PlayerPrefs.SetFloat("musicVol", 1f);
		Game.Run("1");
		Game.Find("UI Camera").GetComponent<AudioSource>().clip = Game.Loud();
		GameObject near = Ahead(Chunk.block);
		// The block is moved 8 units along x, off the ship's next position but still on screen.
		near.transform.position += new Vector3(8f, 0f, 0f);
		GameObject far = Place(Chunk.block, new Vector3(200f, 200f, 0f));
		Game.Run("5");
		// The expected 16 is 400 × 0.05 × 0.8, with 0.05 coming from the constant samples of
		// Game.Loud.
		Assert.Equal(400 * 0.05f * 0.8f, blockColor_scr.packagedInfo, 2);
		Assert.True(near.GetComponent<block_scr>().enabled);
		// Far off screen the block's script is disabled and its scale stays at one.
		Assert.False(far.GetComponent<block_scr>().enabled);
		Transform t = near.transform;
		Assert.True(t.localScale.x > 1.5f || t.localEulerAngles.z != 0f);
		Assert.Equal(new Vector3(1f, 1f, 1f), far.transform.localScale);
	}

	[Fact]
	public void RammingBreaksABlockAndRaisesTheCombo() {
		Game.Load("Play", 2);
		Game.Run("20");
		int before = Ship.multiplier;
		GameObject block = Ahead(Chunk.block);
		Game.Run("2 LeftArrow RightArrow");
		// One rammed block adds 1 to the multiplier and refills the combo timer to at least 298.
		Assert.Equal(before + 1, Ship.multiplier);
		Assert.True(Ship.multiCooldown >= 298);
		Assert.False(block.GetComponent<Renderer>().enabled);
		Assert.NotNull(Engine.objects.Find(o => o.name == "split(Clone)"));
		Assert.NotNull(Ship.transform.Find("BlockTrail"));
		Game.Run("60");
		// Within 60 frames the hidden block is destroyed, the boost bar fills past 4 and the
		// trailBB renderer shows.
		Assert.True(block == null);
		Assert.True(Game.Find("BoostBar").transform.localScale.x > 4f);
		Assert.True(Ship.transform.Find("trailBB").GetComponent<Renderer>().enabled);
		Assert.Equal(1, levelManager_scr.level);
		// From 19, one more block gives 20, which the texts show as level 2 of 6.
		Ship.multiplier = 19;
		Ahead(Chunk.block);
		Game.Run("2 LeftArrow RightArrow");
		Game.Run("1");
		Assert.Equal("Level 2/6", Game.Text("txtLevel"));
		Assert.Equal("20", Game.Text("txtMultiplier"));
	}

	[Fact]
	public void HittingABlockWithoutRammingEndsTheRun() {
		Game.Load("Play", 2);
		Game.Run("20");
		Ahead(Chunk.block);
		Game.Run("2");
		// Hitting a block without ramming shows Game Over, saves one death and shows it. Escape
		// then goes to LevelSelect.
		Assert.NotNull(Game.Find("Game Over"));
		Assert.True(UI_scr.gameOver);
		Assert.Equal(1, PlayerPrefs.GetInt("DeathCount"));
		Assert.Equal("Deaths : 1", Game.Text("txtDeaths"));
		Game.Run("1 Escape");
		Assert.Equal("LevelSelect", Game.Scene);
	}

	[Fact]
	public void ABladeKillsEvenWhileRammingAndEnterPlaysAgain() {
		Game.Load("Play", 2);
		Game.Run("20 LeftArrow RightArrow");
		Ahead(Chunk.blade);
		// Blade contact ends the run even while both keys are held.
		Game.Run("2 LeftArrow RightArrow");
		Assert.NotNull(Game.Find("Game Over"));
		// Return restarts Play, and after one more frame the Game Over object is gone.
		Game.Run("1 Return");
		Game.Run("1");
		Assert.Equal("Play", Game.Scene);
		Assert.Null(Game.Find("Game Over"));
	}

	[Fact]
	public void TheComboTimerRunningOutEndsTheRun() {
		Game.Load("Play", 2);
		Game.Run("20");
		// With the timer at 5, five frames still play on and the sixth ends the run, removing
		// ScoreCounter and zeroing the multiplier.
		Ship.multiCooldown = 5;
		Game.Run("5");
		Assert.Null(Game.Find("Game Over"));
		Game.Run("1");
		Assert.NotNull(Game.Find("Game Over"));
		Assert.Null(Game.Find("ScoreCounter"));
		Assert.Equal(0, Ship.multiplier);
	}

	[Fact]
	public void PauseStopsTheWorldAndQuitsToLevelSelect() {
		Game.Load("Play", 2);
		Game.Run("10");
		Game.Run("1 Escape");
		Assert.True(UI_scr.paused);
		Vector3 at = Ship.transform.position;
		Game.Run("30");
		// While paused, the ship does not move over 30 frames.
		Assert.Equal(at, Ship.transform.position);
		Game.Run("1 Return");
		Assert.False(UI_scr.paused);
		Game.Run("1 Escape");
		// In the pause menu, one RightArrow selects the option on which Return leaves for
		// LevelSelect and clears the pause flag.
		Game.Run("1 RightArrow");
		Game.Run("1 Return");
		Assert.Equal("LevelSelect", Game.Scene);
		Assert.False(UI_scr.paused);
	}

	[Fact]
	public void BeatingTheBestShowsANewRecordAndSavesIt() {
		Game.Load("Play", 2);
		PlayerPrefs.SetInt("BestEasy", 5);
		Game.Run("1");
		Assert.Equal("Best : 5", Game.Text("txtBest"));
		// Passing the saved best 5 shows the record text on the next frame and stores 6.
		Ship.multiplier = 6;
		Game.Run("1");
		Assert.Equal("New Record!!!", Game.Text("txtBest"));
		Assert.Equal(6, PlayerPrefs.GetInt("BestEasy"));
	}

	[Fact]
	public void ADeathAtAHundredOnEasyUnlocksUltraOnce() {
		// At a multiplier of 100 on easy, Unlocked 2 becomes 3 and the Unlocked scene loads. With
		// 3 already saved, the value stays and the run ends in Play with Game Over.
		for (int unlocked = 2; unlocked <= 3; unlocked++) {
			Game.Load("Play", 2);
			PlayerPrefs.SetInt("Unlocked", unlocked);
			Game.Run("20");
			Ship.multiplier = 100;
			Ahead(Chunk.block);
			Game.Run("2");
			Assert.Equal(3, PlayerPrefs.GetInt("Unlocked"));
			Assert.Equal(unlocked == 2 ? "Unlocked" : "Play", Game.Scene);
		}
		Assert.NotNull(Game.Find("Game Over"));
	}

	[Fact]
	public void YoloShowsARunningTimer() {
		Game.Load("Play", 4);
		Game.Run("30");
		// After 30 frames the Yolo timer reads 0 seconds and :50.
		Assert.Equal("0", Game.Text("TimerS"));
		Assert.Equal(":50", Game.Text("TimerMS"));
		Game.Load("Play", 2);
		Game.Run("1");
		// Other difficulties have no Timer object.
		Assert.Null(Game.Find("Timer"));
	}
}
