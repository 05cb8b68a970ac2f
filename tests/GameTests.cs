/*
 * Checks the example end to end: each test builds a fresh scene, feeds lines through Example.Frame
 * and matches the reported text, where line i comes from frame i + 1 at time 0.02 × (i + 1).
 */
using System.Linq;
using Xunit;

public class GameTests {
	// The example's lines for this input, in a new scene.
	static string [] Run (string input) {
		Example.Build ();
		return input.Split ('\n').Select (Example.Frame).ToArray ();
	}

	/// <summary>
	/// Placed before the next command, these newlines put that command count frames later, with
	/// empty lines in between.
	/// </summary>
	static string Frames (int count) => new ('\n', count);

	[Fact]
	public void GroundingSensesFloorAndWall () {
		// Run("\n") gives two frames, and index 1 reads the second.
		Assert.Contains ("Grounded=True, Walled=False", Run ("\n") [1]);
		Assert.Contains ("Grounded=False", Run ("at=0 5 0\n") [1]);
		Assert.Contains ("Walled=True", Run ("at=0 1 9\n") [1]);
	}

	[Fact]
	public void PlayerMoveHandsInputToTheAnimator () {
		Assert.Matches ("Running=True.*Turning=True, Sprinting=True.*V input=0.5.*Last V=1, Last H=-1",
			Run ("state=Run,Vertical=0.5,Horizontal=-0.3,Mouse X=2,Sprint=1\n") [1]);
	}

	[Fact]
	public void FireIsHeldBackInLandAndSprintAndAfterABackwardJump () {
		foreach (var (input, shown) in new [] { ("Fire1=1", "Shooting=True"), ("state=Sprint,Fire1=1", "Shooting=False"),
			("state=Land,Fire1=1", "Shooting=False"), ("Vertical=1,Jump=1\nat=0 5 0,Fire1=1", "Shooting Air=True"),
			("Vertical=-1,Jump=1\nat=0 5 0,Fire1=1", "Shooting Air=False") })
			Assert.Contains (shown, Run (input + "\n").Last ());
	}

	[Fact]
	public void ShootWindsUpThenFiresAtItsRateAlongThePlayersYaw () {
		var lines = Run ("yaw=90,Fire1=1" + Frames (39) + "Fire1=0" + Frames (30) + "Fire1=1" + Frames (15));
		// l [..4] is the four-character time, such as 0.24 at frame 12.
		Assert.Equal (new [] { "0.24", "0.76", "1.62" }, lines.Where (l => l.Contains ("turn=90,")).Select (l => l [..4]));
		Assert.Contains ("laser=(0.4, 1, -0) turn=104,", lines [12]);
	}

	[Fact]
	public void LaserEndsHalfASecondAfterItsFirstFrameOrAtTheWall () {
		var open = Run ("yaw=90,Fire1=1" + Frames (12) + "Fire1=0" + Frames (30));
		Assert.Contains ("turn=118,", open [13]);
		// Counts lines showing any laser, not lasers.
		Assert.Equal (26, open.Count (l => l.Contains ("laser")));
		Assert.Equal (12, Run ("at=0 1 5,Fire1=1" + Frames (12) + "Fire1=0" + Frames (30)).Count (l => l.Contains ("laser")));
	}

	[Fact]
	public void TextKeepsTheImageTopLeft () {
		var lines = Run ("screen=800 600\nscreen=1024 768");
		// Going from 800 to 1024 wide moves x by minus half the change, from -400 to -512. Going
		// from 600 to 768 high moves y by half of it, from 163 to 247.
		Assert.Contains ("inset=(-400, 163, 150, 137)", lines [0]);
		Assert.Contains ("inset=(-512, 247, 150, 137)", lines [1]);
	}
}
