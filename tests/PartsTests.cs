/*
 * Exercises single gameplay scripts in an empty scene. Each test builds a GameObject by hand, adds
 * the script together with the components it reads, and sets its public tuning fields. It then
 * feeds lines such as "10 RightArrow" to Game.Run and checks positions, colours and lifetimes.
 * Hexagon makes tagged markers for the pointer test to aim at.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PartsTests {
	static GameObject Hexagon(float x, float y) {
		GameObject h = new GameObject("Hexagon");
		h.tag = "Hexagon";
		h.transform.position = new Vector3(x, y, 0f);
		return h;
	}

	[Fact]
	public void ControlTurnsWithTheKeysAndWithTouches() {
		Game.Empty();
		Control_scr craft = new GameObject("craft").AddComponent<Control_scr>();
		craft.speed = 0.2f;
		craft.turnAcceleration = 0.5f;
		craft.minTurnSpeed = 1f;
		craft.maxTurnSpeed = 5f;
		// Turning right bends the heading to negative y while the speed stays 0.2, and the craft
		// drifts past x 1 within ten frames.
		Game.Run("10 RightArrow");
		Assert.True(craft.deltaMovement.y < -0.05f);
		Assert.Equal(0.2f, craft.deltaMovement.magnitude, 3);
		Assert.True(craft.transform.position.x > 1f);
		// A touch at x 100 steers the other way, so y turns positive.
		Game.Run("10 touch:100,300");
		Assert.True(craft.deltaMovement.y > 0.05f);
	}

	[Fact]
	public void PointerSettlesTowardTheNearestHexagonAndHidesNearIt() {
		Game.Empty();
		new GameObject("Player").tag = "Player";
		GameObject near = Hexagon(30f, 0f);
		GameObject far = Hexagon(0f, -60f);
		GameObject arrow = new GameObject("arrow");
		arrow.AddComponent<Renderer>();
		arrow.AddComponent<Pointer_scr>();
		arrow.AddComponent<uiPointer_scr>();
		Game.Run("60");
		// After 60 frames the arrow points toward the nearer hexagon at (30, 0): x is positive and
		// y stays near zero.
		Assert.True(arrow.transform.position.x > 1f && Mathf.Abs(arrow.transform.position.y) < 0.5f);
		Assert.True(arrow.GetComponent<Renderer>().enabled);
		Assert.NotEqual(Color.white, arrow.GetComponent<Renderer>().material.color);
		// With the near hexagon gone, the far one at (0, -60) becomes the target.
		Object.Destroy(near);
		Game.Run("90");
		Assert.True(arrow.transform.position.y < -1f && Mathf.Abs(arrow.transform.position.x) < 0.5f);
		// Ten units away counts as close enough to hide the arrow.
		far.transform.position = new Vector3(0f, -10f, 0f);
		Game.Run("1");
		Assert.False(arrow.GetComponent<Renderer>().enabled);
	}

	[Fact]
	public void CircleMovementKeepsToItsCircleAndSwitchesColours() {
		Game.Empty();
		GameObject o = new GameObject("circle");
		o.transform.localPosition = new Vector3(5f, 5f, 0f);
		o.AddComponent<Renderer>();
		circleMovement_scr c = o.AddComponent<circleMovement_scr>();
		c.speed = 3f;
		c.range = 2f;
		c.rotateSpeed = 2f;
		c.color1 = Color.red;
		c.color2 = Color.black;
		HashSet<Color> seen = new HashSet<Color>();
		for (int i = 0; i < 12; i++) {
			Game.Run("1");
			// Every frame keeps the object exactly range 2 from its start point (5, 5).
			Assert.Equal(c.range, Vector2.Distance(o.transform.localPosition, new Vector2(5f, 5f)), 3);
			seen.Add(o.GetComponent<Renderer>().material.color);
		}
		// White is the renderer's colour before the script first recolours it.
		Assert.Equal(new HashSet<Color> { Color.white, Color.red, Color.black }, seen);
	}

	[Fact]
	public void LevelUpSwitchesItsCircleEveryFiveFrames() {
		Game.Empty();
		GameObject o = new GameObject("levelUp");
		o.AddComponent<Renderer>();
		levelUp_scr l = o.AddComponent<levelUp_scr>();
		l.color1 = Color.red;
		l.color2 = Color.black;
		Renderer circle = new GameObject("Circle").AddComponent<Renderer>();
		circle.transform.parent = o.transform;
		// Red holds through frame 7, and black first shows on frame 8.
		Game.Run("2");
		Assert.Equal(Color.red, circle.material.color);
		Game.Run("5");
		Assert.Equal(Color.red, circle.material.color);
		Game.Run("1");
		Assert.Equal(Color.black, circle.material.color);
		Assert.NotEqual(Color.white, o.GetComponent<Renderer>().material.color);
	}

	[Fact]
	public void ScoreParticleSwellsWithTheSoundThenGoes() {
		Game.Empty();
		GameObject o = new GameObject("score");
		o.AddComponent<TextMesh>();
		o.AddComponent<scoreParticle_scr>().life = 30;
		o.transform.localEulerAngles = new Vector3(0f, 0f, 30f);
		AudioSource sound = o.AddComponent<AudioSource>();
		sound.clip = Game.Loud();
		Game.Run("5");
		// Without a playing sound, the angle stays at its starting 30 degrees.
		Assert.Equal(30f, o.transform.localEulerAngles.z, 3);
		sound.Play();
		// It tilts at most 75 degrees either way from its start, the short way round.
		for (int i = 0; i < 10; i++) {
			Game.Run("1");
			Assert.True(Mathf.Abs((o.transform.localEulerAngles.z + 150f) % 360f - 180f) <= 75.01f);
		}
		// The clip's constant 0.05 loudness swells the scale past 1.5.
		Assert.True(o.transform.localScale.x > 1.5f);
		// After 5 + 10 + 16 = 31 frames with life 30 it still exists. The next frame removes it,
		// and the stub's == then reports null.
		Game.Run("16");
		Assert.True(o != null);
		Game.Run("1");
		Assert.True(o == null);
	}
}
