/*
 * Checks how the observer walks, spins and stops under lines of held keys given to scene.run. It
 * reads the turn back with scene.heading and places with getMyTransform.
 */
using System;
using UnityEngine;
using Xunit;

// The scene lives in the engine stand-in's static state, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class observertests {

	static Transform observer () {
		return GameObject.Find("observer").transform;
	}

	[Fact]
	public void walk_moves_along_the_heading_and_up_or_down_with_command () {
		scene.build();
		scene.run("10 D");
		scene.run("Space");
		// Radians of the stopped heading. Since heading is atan2(x, z), one unit along it lands at
		// x = sin, z = cos.
		float turned = scene.heading(observer()) * MathF.PI / 180;
		scene.run("10 UpArrow");
		// speed 5 for 10 steps of 0.02 s: 1 unit along the heading.
		Assert.Equal(MathF.Sin(turned), observer().position.x, 3);
		Assert.Equal(0, observer().position.y, 3);
		Assert.Equal(MathF.Cos(turned), observer().position.z, 3);

		// With LeftCommand held, UpArrow is expected to lift y by 1 and leave z where it was.
		scene.run("10 LeftCommand UpArrow");
		Assert.Equal(1, observer().position.y, 3);
		Assert.Equal(MathF.Cos(turned), observer().position.z, 3);
		scene.run("10 LeftCommand");
		Assert.Equal(1, observer().position.y, 3);
		// Up and down held together with LeftCommand are expected to bring y back down by 1 and
		// leave x alone.
		scene.run("10 LeftCommand UpArrow DownArrow");
		Assert.Equal(0, observer().position.y, 3);
		Assert.Equal(MathF.Sin(turned), observer().position.x, 3);
	}

	[Fact]
	public void spin_builds_up_keeps_turning_and_space_stops_it () {
		scene.build();
		scene.run("10 D");
		// The spin rate grows 0.5 a step to 5: 0.5 + 1 + ... + 5 degrees.
		Assert.Equal(27.5, scene.heading(observer()), 2);
		scene.run("");
		// One more step at the full rate of 5 gives 27.5 + 5.
		Assert.Equal(32.5, scene.heading(observer()), 2);
		scene.run("Space");
		scene.run("5");
		Assert.Equal(32.5, scene.heading(observer()), 2);
		scene.run("A");
		// From rest, one A step turns the other way by 0.5, the first rate of a spin.
		Assert.Equal(32, scene.heading(observer()), 2);
	}

	[Fact]
	public void a_target_straight_ahead_after_a_turn_is_at_x_0 () {
		scene.build();
		scene.run("10 D");
		scene.run("Space");
		scene.run("10 UpArrow");
		Vector3 ahead = observer().forward;
		GameObject target = new GameObject("target");
		// The target is 3 units along the observer's forward axis, so in its own space it should
		// be (0, 0, 3).
		target.transform.position = new Vector3(observer().position.x + ahead.x * 3, observer().position.y + ahead.y * 3, observer().position.z + ahead.z * 3);
		Vector3 relpos = GameObject.Find("observer").GetComponent<getMyTransform>().getTransform(target);
		Assert.Equal(0, relpos.x, 3);
		Assert.Equal(0, relpos.y, 3);
		Assert.Equal(3, relpos.z, 3);
	}

	[Fact]
	public void a_word_that_is_no_keycode_skips_its_line () {
		scene.build();
		// "Up" is no KeyCode, so the line returns false before any step runs and the clock stays
		// at 0.
		Assert.False(scene.run("10 UpArrow Up"));
		Assert.Equal(0, Time.time);
		Assert.True(scene.run("10 UpArrow"));
		// Ten steps at speed 5 with no turn give 1 unit along z.
		Assert.Equal(1, observer().position.z, 3);
	}
}
