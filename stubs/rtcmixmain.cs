// A plain stand-in for rtcmixmain, the bridge to the RTcmix synthesis engine, which no registry
// serves here. It keeps, for each instance, the scores sent, the pfields set and its own audio
// clock, and writes silence, as it synthesises nothing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;

public class rtcmixmain : MonoBehaviour {

	/// <summary>
	/// What one instance has got, for the start and the tests to read back.
	/// </summary>
	public class instance {
		public List<string> scores = new List<string>();
		public Dictionary<int, float> pfields = new Dictionary<int, float>();
		/// <summary>
		/// Frames of audio run so far: the instance's clock.
		/// </summary>
		public long frames;
		/// <summary>
		/// The frame at which the bang falls due, or -1 when none is waiting.
		/// </summary>
		public long bang = -1;
		public bool released;
	}

	public Dictionary<int, instance> instances = new Dictionary<int, instance>();

	public void initRTcmix (int objno) {
		instances[objno] = new instance();
	}

	/// <summary>
	/// Keeps the score; a MAXBANG(t) in it schedules the bang t seconds ahead on the clock.
	/// </summary>
	public void SendScore (string score, int objno) {
		instance inst = instances[objno];
		inst.scores.Add(score);
		Match bang = Regex.Match(score, @"MAXBANG\(([^)]*)\)");
		if (bang.Success) {
			inst.bang = inst.frames + (long)Math.Round(double.Parse(bang.Groups[1].Value, CultureInfo.InvariantCulture) * Engine.samplerate);
		}
	}

	/// <summary>
	/// Runs the instance over a stereo buffer: its clock moves on by the buffer's frames.
	/// </summary>
	public void runRTcmix (float[] data, int objno, int flag) {
		instances[objno].frames += data.Length / 2;
		Array.Clear(data);
	}

	/// <summary>
	/// 1 once the bang has come due, and 0 after that until another is scheduled.
	/// </summary>
	public int checkbangRTcmix (int objno) {
		instance inst = instances[objno];
		if (inst.bang < 0 || inst.frames < inst.bang) {
			return 0;
		}
		inst.bang = -1;
		return 1;
	}

	public void setpfieldRTcmix (int pfield, float value, int objno) {
		instances[objno].pfields[pfield] = value;
	}

	public void destroy (int objno) {
		instances[objno].released = true;
	}
}
