using System;
using UnityEngine;
using Xunit;

public class fireflytests {

	// flashtime as the scene sets it (firefly4 is left at 0, so 1 s) and each class's pitch.
	static readonly float[] flashtimes = { 1, 0.5f, 0.75f, 1, 1.25f, 1.5f, 2 };
	static readonly string[] pitches = { "10.00", "10.02", "10.04", "10.06", "10.08", "10.10", "11.00" };

	static GameObject firefly (int k) {
		return GameObject.Find("firefly" + k);
	}

	/// <summary>
	/// Instances are keyed from 0, so firefly k reads instance k - 1.
	/// </summary>
	static rtcmixmain.instance instance (int k) {
		return GameObject.Find("RTcmixmain").GetComponent<rtcmixmain>().instances[k - 1];
	}

	[Fact]
	public void a_firefly_starts_dark_in_the_box_then_flashes_0_to_1_to_0 () {
		scene.build();
		// An empty line runs one step with no keys; Start is sent before it.
		scene.run("");
		for (int k = 1; k <= 7; k++) {
			Vector3 start = firefly(k).transform.position;
			Assert.Equal(0, firefly(k).GetComponent<Light>().intensity);
			Assert.InRange(start.x, -5, 5);
			Assert.InRange(start.y, -2, 2);
			Assert.InRange(start.z, -5, 5);
		}
		for (int k = 1; k <= 7; k++) {
			scene.build();
			// The third score an instance gets is the first flash's tone, after MAXBANG and the
			// main score.
			do {
				scene.run("");
			} while (instance(k).scores.Count < 3);
			// The first flash comes after a wait of 1 to 3 s, its tone on its first step.
			Assert.InRange(Time.time, 1, 3.02f);
			Light light = firefly(k).GetComponent<Light>();
			// Up and back down takes 2 * flashtime: for 0.75 s that is 1.5 / 0.02 = 75 steps.
			int steps = (int)MathF.Round(flashtimes[k - 1] * 2 / Engine.step);
			for (int i = 0; i < steps; i++) {
				// At step i the level should be PingPong(i * 0.02 / flashtime, 1): for 1 s, step
				// 25 gives 0.5 and step 50 gives 1.
				Assert.Equal(Mathf.PingPong(i * Engine.step / flashtimes[k - 1], 1), light.intensity, 3);
				Assert.Equal(light.intensity * 2, light.range, 5);
				scene.run("");
			}
			// Past 2*flashtime seconds the flash is over and the firefly stops drifting.
			scene.run("2");
			Vector3 end = firefly(k).transform.position;
			scene.run("");
			Assert.Equal(end, firefly(k).transform.position);
			Assert.InRange(light.intensity, 0, 0.05f);
		}
	}

	[Fact]
	public void each_flash_sends_one_tone_and_the_place_to_its_own_instance () {
		scene.build();
		// Ten steps of D set the observer spinning, and it keeps turning through the loop, so each
		// sent place depends on that step's rotation.
		scene.run("10 D");
		GameObject observer = GameObject.Find("observer");
		// Sized 8 so firefly k uses slot k directly; slot 0 stays unused.
		int[] flashes = new int[8];
		bool[] drifting = new bool[8];
		for (int step = 0; step < 700; step++) {
			Vector3[] before = new Vector3[8];
			for (int k = 1; k <= 7; k++) {
				before[k] = firefly(k).transform.position;
			}
			scene.run("");
			for (int k = 1; k <= 7; k++) {
				bool moved = !before[k].Equals(firefly(k).transform.position);
				// A flash is counted once, on the first step of each run of moving steps.
				if (moved && !drifting[k]) {
					flashes[k]++;
				}
				drifting[k] = moved;
				if (moved) {
					// The place is taken after the observer's turn in this step.
					Vector3 relpos = observer.GetComponent<getMyTransform>().getTransform(firefly(k));
					Assert.Equal(relpos.x, instance(k).pfields[1]);
					Assert.Equal(relpos.y, instance(k).pfields[2]);
					Assert.Equal(relpos.z, instance(k).pfields[3]);
				}
			}
		}
		for (int k = 1; k <= 7; k++) {
			Assert.True(flashes[k] > 1);
			Assert.Equal(flashes[k], scene.count(instance(k), "WAVETABLE"));
			// For flashtime 0.75 this is the text of 1.5.
			string duration = (flashtimes[k - 1] * 2).ToString();
			foreach (string score in instance(k).scores.FindAll(s => s.StartsWith("WAVETABLE("))) {
				Assert.StartsWith("WAVETABLE(0, " + duration + ", 20000*ampenv, " + pitches[k - 1] + " + ", score);
				Assert.Contains("MOOGVCF(0, 0, " + duration + ", ", score);
			}
		}
	}

	[Fact]
	public void the_main_score_follows_the_bang_once_after_0_1_s_of_audio () {
		scene.build();
		// Each step runs 882 frames, 44100 * 0.02, so four steps stay short of 0.1 s.
		scene.run("4");
		for (int k = 1; k <= 7; k++) {
			Assert.Equal(new[] { "MAXBANG(0.1)" }, instance(k).scores);
		}
		scene.run("");
		// The fifth step reaches 4410 frames, 0.1 s. The next 45 steps check that the main score
		// comes once only.
		scene.run("45");
		for (int k = 1; k <= 7; k++) {
			Assert.Equal(2, instance(k).scores.Count);
			Assert.Contains("bus_config(", instance(k).scores[1]);
			Assert.Equal(1, scene.count(instance(k), "LOCALIZE"));
		}
	}

	[Fact]
	public void quit_releases_every_instance () {
		scene.build();
		scene.run("5");
		Engine.Quit();
		for (int k = 1; k <= 7; k++) {
			Assert.True(instance(k).released);
		}
	}
}
