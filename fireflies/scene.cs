using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The start: builds the scene the scripts expect and runs it, one line of standard input a step.
/// </summary>
public static class scene {

	/// <summary>
	/// The observer, the RTcmix bridge and seven fireflies, firefly1 to firefly7, as a scene would
	/// hold them.
	/// </summary>
	public static void build () {
		Engine.Clear();
		GameObject observer = new GameObject("observer");
		observer.AddComponent<getMyTransform>();
		observermove move = observer.AddComponent<observermove>();
		move.speed = 5;
		move.rotationspeed = 0.5f;

		new GameObject("RTcmixmain").AddComponent<rtcmixmain>();

		firefly(1).AddComponent<ptlight1>().flashtime = 1;
		firefly(2).AddComponent<ptlight2>().flashtime = 0.5f;
		firefly(3).AddComponent<ptlight3>().flashtime = 0.75f;
		// Left at 0: Start makes it 1 second.
		firefly(4).AddComponent<ptlight4>();
		firefly(5).AddComponent<ptlight5>().flashtime = 1.25f;
		firefly(6).AddComponent<ptlight6>().flashtime = 1.5f;
		firefly(7).AddComponent<ptlight7>().flashtime = 2;
	}

	static GameObject firefly (int k) {
		GameObject o = new GameObject("firefly" + k);
		o.AddComponent<Light>();
		return o;
	}

	/// <summary>
	/// Runs one line: the KeyCode names held, optionally led by a count of steps. A word that is no
	/// KeyCode is reported and the line skipped, returning false.
	/// </summary>
	public static bool run (string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int steps = 1;
		int first = 0;
		if (words.Length > 0 && int.TryParse(words[0], out int count)) {
			steps = count;
			first = 1;
		}
		List<KeyCode> held = new List<KeyCode>();
		for (int i = first; i < words.Length; i++) {
			KeyCode key;
			if (!Enum.TryParse(words[i], out key) || !Enum.IsDefined(key)) {
				Console.WriteLine("no KeyCode: " + words[i] + "; line skipped");
				return false;
			}
			held.Add(key);
		}
		for (int i = 0; i < steps; i++) {
			Engine.Step(held);
		}
		return true;
	}

	/// <summary>
	/// Degrees the transform has turned about y, from 0 to 360.
	/// </summary>
	public static float heading (Transform t) {
		Vector3 ahead = t.forward;
		float degrees = MathF.Atan2(ahead.x, ahead.z) * 180 / MathF.PI;
		return degrees < 0 ? degrees + 360 : degrees;
	}

	/// <summary>
	/// How many of the instance's scores call the instrument name, as in "WAVETABLE(".
	/// </summary>
	public static int count (rtcmixmain.instance inst, string name) {
		return inst.scores.FindAll(s => s.Contains(name + "(")).Count;
	}

	static string format (Vector3 v) {
		return "(" + v.x.ToString("0.00") + ", " + v.y.ToString("0.00") + ", " + v.z.ToString("0.00") + ")";
	}

	static void print () {
		Transform observer = GameObject.Find("observer").transform;
		rtcmixmain RTcmix = GameObject.Find("RTcmixmain").GetComponent<rtcmixmain>();
		Console.WriteLine("time " + Time.time.ToString("0.00") + " observer " + format(observer.position) + " heading " + heading(observer).ToString("0.0"));
		for (int k = 1; k <= 7; k++) {
			GameObject o = GameObject.Find("firefly" + k);
			Light light = o.GetComponent<Light>();
			rtcmixmain.instance inst = RTcmix.instances[k - 1];
			Vector3 pfields = new Vector3(inst.pfields.GetValueOrDefault(1), inst.pfields.GetValueOrDefault(2), inst.pfields.GetValueOrDefault(3));
			Console.WriteLine("  firefly" + k + " level " + light.intensity.ToString("0.00") + " range " + light.range.ToString("0.00") + " at " + format(o.transform.position) +
			                  " tones " + count(inst, "WAVETABLE") + " main score " + count(inst, "LOCALIZE") + " pfields " + format(pfields));
		}
	}

	static void Main () {
		build();
		string line;
		while ((line = Console.ReadLine()) != null) {
			if (run(line)) {
				print();
			}
		}
		Engine.Quit();
		rtcmixmain RTcmix = GameObject.Find("RTcmixmain").GetComponent<rtcmixmain>();
		for (int k = 1; k <= 7; k++) {
			Console.WriteLine("firefly" + k + " instance " + (k - 1) + (RTcmix.instances[k - 1].released ? " released" : " not released"));
		}
	}
}
