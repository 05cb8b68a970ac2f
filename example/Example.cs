/*
 * Builds a small scene and steps it one frame per line of text. Each comma-separated key=value
 * item moves or turns the player, plays an animator state, sizes the screen or sets an input, and
 * an input keeps its value on later lines. After the frame, Frame returns the time, the animator's
 * bool and float parameters, each active laser's position and yaw, and the HUD inset.
 */
using System;
using System.Linq;
using UnityEngine;

// The host's part: it builds the scene and runs a frame per line of input.
public static class Example {
	static GameObject player;
	static Animator animator;
	static string [] bools = { "Running", "Grounded", "Walled", "Turning", "Sprinting", "Shooting", "Shooting Air" },
		floats = { "V input", "H input", "Jump", "Last V", "Last H" };

	public static void Main () {
		Build ();
		for (string line; (line = Console.ReadLine ()) != null;) Console.WriteLine (Frame (line));
	}

	public static void Build () {
		Engine.Reset ();
		Box (new (0, -0.5f, 0), new (100, 1, 100)); // floor, its top at y 0
		Box (new (0, 1, 10), new (20, 4, 1)); // wall, its face at z 9.5
		var laser = new GameObject ();
		// Inactive, so Engine.All skips the template: it is neither updated nor reported, and its
		// Rigidbody does not move, while copies made by Instantiate start active.
		laser.SetActive (false);
		laser.AddComponent<LaserScript> ();
		player = new GameObject ();
		player.transform.position = new (0, 1, 0);
		animator = player.AddComponent<Animator> ();
		var grounding = player.AddComponent<Grounding> ();
		grounding.length = 1.5f;
		grounding.WallRayLength = 1;
		player.AddComponent<PlayerMove> ().grounder = player;
		var shoot = player.AddComponent<Shoot> ();
		shoot.player = player;
		shoot.projectile = laser.AddComponent<Rigidbody> ();
		shoot.startDelay = 0.2f;
		var hud = new GameObject ();
		hud.AddComponent<GUITexture> ();
		hud.AddComponent<Text> ();
	}

	static void Box (Vector3 position, Vector3 size) {
		var box = new GameObject ();
		box.transform.position = position;
		box.AddComponent<BoxCollider> ().size = size;
	}

	public static string Frame (string line) {
		foreach (var item in line.Split (',', StringSplitOptions.RemoveEmptyEntries)) {
			var pair = item.Split ('=');
			// Unparsable numbers become 0, so for "state=Run" n holds a single 0 while Play still
			// gets the whole text.
			var n = pair [1].Split (' ').Select (s => float.TryParse (s, out var f) ? f : 0).ToArray ();
			if (pair [0] == "at") player.transform.position = new (n [0], n [1], n [2]);
			else if (pair [0] == "yaw") player.transform.localEulerAngles = new (0, n [0], 0);
			else if (pair [0] == "state") animator.Play (pair [1]);
			else if (pair [0] == "screen") (Screen.width, Screen.height) = ((int) n [0], (int) n [1]);
			else Input.Set (pair [0], n [0]);
		}
		Engine.Frame ();
		var shown = $"{Time.time:0.00}" + string.Concat (bools.Select (b => $", {b}={animator.GetBool (b)}"))
			+ string.Concat (floats.Select (f => $", {f}={animator.GetFloat (f)}"));
		foreach (var laser in Engine.All<LaserScript> ()) {
			var p = laser.transform.position;
			shown += $", laser=({p.x:0.##}, {p.y:0.##}, {p.z:0.##}) turn={laser.transform.localEulerAngles.y:0.##}";
		}
		// Reads the first GUITexture found, which in this scene is the HUD's.
		var inset = Engine.All<GUITexture> () [0].pixelInset;
		return shown + $", inset=({inset.x}, {inset.y}, {inset.width}, {inset.height})";
	}
}
