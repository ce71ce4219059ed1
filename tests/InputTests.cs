/*
 * Checks the Input_scr queries against the input stub by filling Input.held, Input.axes and
 * Input.touches directly and reading the answers at once, with Engine.Step used only where a frame
 * must pass. Each test starts from Game.Empty, so no scene script reads the input first.
 */
using UnityEngine;
using Xunit;

public class InputTests {
	[Fact]
	public void KeysAreHeldAndPressedOnlyOnTheFirstFrame() {
		Game.Empty();
		Input.held.Add(KeyCode.A);
		Input.held.Add(KeyCode.Return);
		Assert.True(Input_scr.Left() && Input_scr.LeftDown() && Input_scr.UIForwardDown());
		Assert.False(Input_scr.Right() || Input_scr.RightDown() || Input_scr.Up() || Input_scr.Down());
		// After a frame passes, held keys still count as held but no longer as fresh presses.
		Engine.Step();
		Assert.True(Input_scr.Left() && Input_scr.UIForward());
		Assert.False(Input_scr.LeftDown() || Input_scr.UIForwardDown());
		Input.held.Add(KeyCode.Escape);
		Assert.True(Input_scr.UIBackwardsDown());
	}

	[Fact]
	public void AxesGivePressEdgesThroughTheirBuffers() {
		Game.Empty();
		// Nothing held: the held checks refresh the buffers that the press checks read.
		Assert.False(Input_scr.Up() || Input_scr.Down() || Input_scr.Left() || Input_scr.UIForward());
		Input.axes["LeftTrigger"] = 1f;
		Input.axes["Forward"] = 1f;
		Input.axes["VerticalAxis"] = -1f;
		// A press edge is reported once: the second call within the same frame already gives
		// false.
		Assert.True(Input_scr.LeftDown());
		Assert.False(Input_scr.LeftDown());
		Assert.True(Input_scr.UIForwardDown());
		Assert.False(Input_scr.UIForwardDown());
		// A VerticalAxis of -1 counts as up, and later +1 counts as down.
		Assert.True(Input_scr.UpDown());
		Assert.True(Input_scr.Up());
		Assert.False(Input_scr.UpDown());
		Input.axes["VerticalAxis"] = 1f;
		Assert.True(Input_scr.DownDown() && Input_scr.Down() && !Input_scr.Up());
		Input.axes.Clear();
		Assert.False(Input_scr.Left() || Input_scr.UIForward());
	}

	[Fact]
	public void TouchesSteerInTheStripsAndGoForwardInTheMiddle() {
		Game.Empty();
		// With a width of 1000, x 299 steers left and x 701 steers right. Then x 300 is neither
		// left nor forward, and x 500 goes forward.
		Screen.width = 1000;
		Input.touches.Add(new Touch(299f, 300f));
		Assert.True(Input_scr.Left() && !Input_scr.Right() && !Input_scr.UIForward());
		Assert.True(Input_scr.TouchDown());
		Assert.False(Input_scr.TouchDown());
		Input.touches[0] = new Touch(701f, 300f);
		Assert.True(Input_scr.Right() && !Input_scr.Left());
		Input.touches[0] = new Touch(300f, 300f);
		Assert.False(Input_scr.Left() || Input_scr.UIForward());
		Input.touches[0] = new Touch(500f, 300f);
		Assert.True(Input_scr.UIForwardDown());
		Assert.False(Input_scr.UIForwardDown());
		Assert.True(Input_scr.UIForward());
	}
}
