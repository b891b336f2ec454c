/*
 * Seven flashing point lights, each also a sound source in its own RTcmix instance chosen by objno
 * 0 to 6. Start hides the light, places it at random and opens its instance. The audio callback
 * runs that instance and, once checkbangRTcmix returns 1, sends a setup score that chains
 * WAVETABLE into MOOGVCF into LOCALIZE. Update waits a random time, then ping-pongs the light over
 * 2 × flashtime seconds while it drifts, sends one note per flash, and feeds the light's position
 * as seen from the observer into inlets 1 to 3. The classes differ only in objno and the WAVETABLE
 * pitch argument.
 */
using UnityEngine;
using System;

/// <summary>
/// Alternates between waiting, while Time.time is at or before targettime, and flashing, while
/// timer runs from 0 past 2.
/// </summary>
public class ptlight1: MonoBehaviour {

	private Light ptlight;
	/// <summary>
	/// Time.time after which the next flash starts; when a flash ends it is set to now plus 1 to 3
	/// seconds.
	/// </summary>
	private float targettime;
	/// <summary>
	/// Flash progress in units of flashtime: from 0 to 1 the light brightens, from 1 to 2 it dims,
	/// and past 2 the flash ends.
	/// </summary>
	private float timer;
	/// <summary>
	/// Seconds for the light to go from dark to full, so the whole flash and its note each last
	/// twice this; a 0 set in the Inspector becomes 1 in Start.
	/// </summary>
	public float flashtime;
	/// <summary>
	/// Kept apart from transform.position so that each frame's random offset adds to the last one
	/// and the light wanders over time.
	/// </summary>
	private Vector3 fflyposition;
	/// <summary>
	/// Index of this light's RTcmix instance; every call on RTcmix passes it, and each of the seven
	/// classes uses a different value.
	/// </summary>
	private int objno = 0;
	private rtcmixmain RTcmix;
	/// <summary>
	/// 0 while the current flash still needs its note and 1 once the note is sent; cleared when the
	/// flash ends so the next flash sends a new one.
	/// </summary>
	int trigaudio;
	/// <summary>
	/// The getMyTransform on the object named observer, used to turn this light's world position
	/// into the observer's local space.
	/// </summary>
	getMyTransform localsrc;

	// Use this for initialization
	void Start () {
		
		ptlight = GetComponent<Light>();
		// Dark and with zero reach until the first flash.
		ptlight.intensity = 0;
		ptlight.range = 0;
		// The first flash starts 1 to 3 seconds after the scene begins.
		targettime = UnityEngine.Random.Range(1.0f, 3.0f);
		timer = 0;
		// Update divides by flashtime to advance timer, so 0 is replaced here.
		if (flashtime == 0){
			flashtime = 1.0f;
		}
		
		// Random start inside a box 10 wide, 4 high and 10 deep, centred on the world origin.
		fflyposition.Set (UnityEngine.Random.Range (-5.0f, 5.0f), UnityEngine.Random.Range (-2.0f, 2.0f), UnityEngine.Random.Range (-5.0f, 5.0f));
		transform.position = fflyposition;

		// GameObject.Find returns null when no object has the name, so the scene needs objects
		// named observer and RTcmixmain with these components or Start throws here.
		localsrc = GameObject.Find("observer").GetComponent<getMyTransform>();

		
		RTcmix = GameObject.Find("RTcmixmain").GetComponent<rtcmixmain>();
		// Opens instance objno before any score is sent to it.
		RTcmix.initRTcmix(objno);
		
		// The first score sent to this instance; the setup score follows only after
		// OnAudioFilterRead sees checkbangRTcmix return 1.
		RTcmix.SendScore("MAXBANG(0.1)", objno);
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Between flashes nothing changes; the light keeps the last flash's final level, near 0
		// because PingPong falls toward 0 as timer nears 2.
		if (Time.time > targettime) {
			
			// PingPong(timer, 1) rises with timer to 1 and then falls back: timer 0.5 gives 0.5,
			// 1.5 gives 0.5, 1.9 gives 0.1.
			float level = Mathf.PingPong (timer, 1.0f);
			ptlight.intensity = level;
			// Reach follows brightness at twice its value, so full intensity 1 lights 2 units
			// around the light.
			ptlight.range = level*2;
			// The offset of up to 0.1 per axis is applied per frame, not scaled by deltaTime, so
			// at 60 frames per second the light can move up to 6 units per axis in one second of
			// flashing.
			fflyposition.Set (fflyposition.x + UnityEngine.Random.Range (-0.1f, 0.1f), fflyposition.y + UnityEngine.Random.Range (-0.1f, 0.1f), fflyposition.z + UnityEngine.Random.Range (-0.1f, 0.1f));
			transform.position = fflyposition;
			
			// Only the first frame of each flash sends the note; its length flashtime*2 matches
			// the flash, so flashtime 1 gives a 2-second note, and its pitch adds pmod scaled by
			// pmodamp from the setup score.
			if (trigaudio == 0){
				
				
				RTcmix.SendScore("WAVETABLE(0, " + flashtime*2 + ", 20000*ampenv, 10.00 + (pmod*pmodamp), 0.5, wave) MOOGVCF(0, 0, " + flashtime*2 + ", 1, 0, 0.5, 0, cfreq, 0.9) ", objno); 
				
				trigaudio = 1;
			}
			
			
			
			if (RTcmix != null)
			{
				Vector3 relpos;

				// getMyTransform returns this light's position in the observer's local frame, so
				// moving or turning the observer changes these values even while the light stays
				// put.
				relpos = localsrc.getTransform(gameObject);

				// Pfields 1 to 3 feed the inlet 1, 2 and 3 connections made in the setup score,
				// which smooth them before LOCALIZE reads them.
				RTcmix.setpfieldRTcmix(1, relpos.x, objno);
				RTcmix.setpfieldRTcmix(2, relpos.y, objno);
				RTcmix.setpfieldRTcmix(3, relpos.z, objno);
				
			}
			
			
			// Scales progress by 1/flashtime: with flashtime 0.5 at 60 frames per second each
			// frame adds about 0.033, so timer passes 2 after about 1 second.
			timer = timer + Time.deltaTime * (1/flashtime);
			
			
			// End of the flash: the next one is scheduled 1 to 3 seconds from now and the note is
			// rearmed.
			if (timer > 2 ){
				targettime = Time.time + UnityEngine.Random.Range(1.0f, 3.0f);
				timer = 0;
				
				trigaudio = 0;
			}
		}
	}
	
	/// <summary>
	/// Unity calls this on the audio thread, not the main thread, each time it needs a buffer; data
	/// holds the interleaved samples for all channels.
	/// </summary>
	void OnAudioFilterRead(float[] data, int channels){
		
		
		
		// Renders this instance's output into Unity's buffer before the bang check.
		RTcmix.runRTcmix(data, objno, 0);
		
		// A 1 here is the signal to send the setup score, the only place the LOCALIZE note,
		// lasting 9999 seconds, is started; it reads srcX, then srcZ, then srcY as the source
		// position.
		if (RTcmix.checkbangRTcmix(objno) == 1)
		{
			// Buses send WAVETABLE to aux 0-1, MOOGVCF from aux 0-1 to aux 2-3 and LOCALIZE from
			// aux 2-3 to out 0-1, so each flash note is filtered and then placed in space. Across
			// a note, ampenv rises to full at the midpoint and falls back, cfreq sweeps 500 to
			// 1500 and back, and pmodamp stays 0 for the first half and then brings in pmod's
			// random offset.
			RTcmix.SendScore("srand() bus_config(\"WAVETABLE\", \"aux 0-1 out\") bus_config(\"MOOGVCF\", \"aux 0-1 in\", \"aux 2-3 out\") bus_config(\"LOCALIZE\", \"aux 2-3 in\", \"out 0-1\") " +
			                 
			                 " ampenv = maketable(\"line\", 1000, 0,0, 1,1, 2,0)" +
			                 " cfreq = maketable(\"line\", \"nonorm\", 1000, 0,500, 1,1500, 2,500)" +
			                 " wave = maketable(\"wave\", 1000, \"saw\")" +
			                 " pmod = makerandom(\"even\", 20, 0.01, 0.12)" +
			                 " pmodamp = maketable(\"line\", 1000, 0,0, 1,0, 2,1)" +
			                 
			                 " srcXt = makeconnection(\"inlet\", 1, 1) " +
			                 " srcYt = makeconnection(\"inlet\", 2, 0) " +
			                 " srcZt = makeconnection(\"inlet\", 3, 5) " +
			                 " srcX = makefilter(srcXt, \"smooth\", 70)" +
			                 " srcY = makefilter(srcYt, \"smooth\", 70)" +
			                 " srcZ = makefilter(srcZt, \"smooth\", 70)" +
			                 
			                 " LOCALIZE(0, 0, 9999, 1, " +

			                 		 " srcX," +
			                 		 " srcZ," +
			                 		 " srcY, " +

			                 		 " 0, 0, 0, " +

			                 		 " 1, 1, " +
			                 		 " 0, " +
			                 		 " 1, 2)", objno);
		}
		
	}
	
	/// <summary>
	/// Releases instance objno when the application quits.
	/// </summary>
	void OnApplicationQuit() {
		RTcmix.destroy(objno);
	}
}

/// <summary>
/// Same flash, drift and sound cycle as ptlight1, on its own RTcmix instance and with a higher
/// pitch argument.
/// </summary>
public class ptlight2: MonoBehaviour {
	
	private Light ptlight;
	private float targettime;
	private float timer;
	public float flashtime;
	private Vector3 fflyposition;
	/// <summary>
	/// Instance 1; the other six classes use 0 and 2 to 6.
	/// </summary>
	private int objno = 1;
	private rtcmixmain RTcmix;
	int trigaudio;
	getMyTransform localsrc;
	
	// Use this for initialization
	void Start () {
		
		ptlight = GetComponent<Light>();
		ptlight.intensity = 0;
		ptlight.range = 0;
		targettime = UnityEngine.Random.Range(1.0f, 3.0f);
		timer = 0;
		if (flashtime == 0){
			flashtime = 1.0f;
		}
		
		fflyposition.Set (UnityEngine.Random.Range (-5.0f, 5.0f), UnityEngine.Random.Range (-2.0f, 2.0f), UnityEngine.Random.Range (-5.0f, 5.0f));
		transform.position = fflyposition;
		
		localsrc = GameObject.Find("observer").GetComponent<getMyTransform>();
		
		RTcmix = GameObject.Find("RTcmixmain").GetComponent<rtcmixmain>();
		RTcmix.initRTcmix(objno);
		
		RTcmix.SendScore("MAXBANG(0.1)", objno);
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Time.time > targettime) {
			
			float level = Mathf.PingPong (timer, 1.0f);
			ptlight.intensity = level;
			ptlight.range = level*2;
			fflyposition.Set (fflyposition.x + UnityEngine.Random.Range (-0.1f, 0.1f), fflyposition.y + UnityEngine.Random.Range (-0.1f, 0.1f), fflyposition.z + UnityEngine.Random.Range (-0.1f, 0.1f));
			transform.position = fflyposition;
			
			if (trigaudio == 0){
				
				
				// The pitch argument 10.02 is the only difference from ptlight1's note score.
				RTcmix.SendScore("WAVETABLE(0, " + flashtime*2 + ", 20000*ampenv, 10.02 + (pmod*pmodamp), 0.5, wave) MOOGVCF(0, 0, " + flashtime*2 + ", 1, 0, 0.5, 0, cfreq, 0.9) ", objno); 
				
				trigaudio = 1;
			}
			
			
			
			if (RTcmix != null)
			{
				
				Vector3 relpos;
				
				relpos = localsrc.getTransform(gameObject);
				
				RTcmix.setpfieldRTcmix(1, relpos.x, objno);
				RTcmix.setpfieldRTcmix(2, relpos.y, objno);
				RTcmix.setpfieldRTcmix(3, relpos.z, objno);
				
			}
			
			
			timer = timer + Time.deltaTime * (1/flashtime);
			
			
			if (timer > 2 ){
				targettime = Time.time + UnityEngine.Random.Range(1.0f, 3.0f);
				timer = 0;
				
				trigaudio = 0;
			}
		}
	}
	
	void OnAudioFilterRead(float[] data, int channels){
		
		
		
		// Update and this callback pass the same objno, so the main thread and the audio thread
		// both address instance 1.
		RTcmix.runRTcmix(data, objno, 0);
		
		if (RTcmix.checkbangRTcmix(objno) == 1)
		{
			RTcmix.SendScore("srand() bus_config(\"WAVETABLE\", \"aux 0-1 out\") bus_config(\"MOOGVCF\", \"aux 0-1 in\", \"aux 2-3 out\") bus_config(\"LOCALIZE\", \"aux 2-3 in\", \"out 0-1\") " +
			                 
			                 " ampenv = maketable(\"line\", 1000, 0,0, 1,1, 2,0)" +
			                 " cfreq = maketable(\"line\", \"nonorm\", 1000, 0,500, 1,1500, 2,500)" +
			                 " wave = maketable(\"wave\", 1000, \"saw\")" +
			                 " pmod = makerandom(\"even\", 20, 0.01, 0.12)" +
			                 " pmodamp = maketable(\"line\", 1000, 0,0, 1,0, 2,1)" +
			                 
			                 " srcXt = makeconnection(\"inlet\", 1, 1) " +
			                 " srcYt = makeconnection(\"inlet\", 2, 0) " +
			                 " srcZt = makeconnection(\"inlet\", 3, 5) " +
			                 " srcX = makefilter(srcXt, \"smooth\", 70)" +
			                 " srcY = makefilter(srcYt, \"smooth\", 70)" +
			                 " srcZ = makefilter(srcZt, \"smooth\", 70)" +
			                 
			                 " LOCALIZE(0, 0, 9999, 1, " +
			                 
			                 " srcX," +
			                 " srcZ," +
			                 " srcY, " +
			                 
			                 " 0, 0, 0, " +
			                 
			                 " 1, 1, " +
			                 " 0, " +
			                 " 1, 2)", objno);
		}
		
		
	}
	
	void OnApplicationQuit() {
		// Releases instance 1 when the application quits.
		RTcmix.destroy(objno);
	}
}

/// <summary>
/// Copy of the ptlight1 cycle on instance 2.
/// </summary>
public class ptlight3: MonoBehaviour {
	
	private Light ptlight;
	private float targettime;
	private float timer;
	public float flashtime;
	private Vector3 fflyposition;
	/// <summary>
	/// Instance 2, distinct from every other class's objno.
	/// </summary>
	private int objno = 2;
	private rtcmixmain RTcmix;
	int trigaudio;
	getMyTransform localsrc;
	
	// Use this for initialization
	void Start () {
		
		ptlight = GetComponent<Light>();
		ptlight.intensity = 0;
		ptlight.range = 0;
		targettime = UnityEngine.Random.Range(1.0f, 3.0f);
		timer = 0;
		if (flashtime == 0){
			flashtime = 1.0f;
		}
		
		fflyposition.Set (UnityEngine.Random.Range (-5.0f, 5.0f), UnityEngine.Random.Range (-2.0f, 2.0f), UnityEngine.Random.Range (-5.0f, 5.0f));
		transform.position = fflyposition;
		
		localsrc = GameObject.Find("observer").GetComponent<getMyTransform>();
		
		RTcmix = GameObject.Find("RTcmixmain").GetComponent<rtcmixmain>();
		RTcmix.initRTcmix(objno);
		
		RTcmix.SendScore("MAXBANG(0.1)", objno);
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Time.time > targettime) {
			
			float level = Mathf.PingPong (timer, 1.0f);
			ptlight.intensity = level;
			ptlight.range = level*2;
			fflyposition.Set (fflyposition.x + UnityEngine.Random.Range (-0.1f, 0.1f), fflyposition.y + UnityEngine.Random.Range (-0.1f, 0.1f), fflyposition.z + UnityEngine.Random.Range (-0.1f, 0.1f));
			transform.position = fflyposition;
			
			if (trigaudio == 0){
				
				
				// Pitch argument 10.04; the rest of the note score matches ptlight1.
				RTcmix.SendScore("WAVETABLE(0, " + flashtime*2 + ", 20000*ampenv, 10.04 + (pmod*pmodamp), 0.5, wave) MOOGVCF(0, 0, " + flashtime*2 + ", 1, 0, 0.5, 0, cfreq, 0.9) ", objno); 
				
				trigaudio = 1;
			}
			
			
			
			if (RTcmix != null)
			{
				
				Vector3 relpos;
				
				relpos = localsrc.getTransform(gameObject);
				
				RTcmix.setpfieldRTcmix(1, relpos.x, objno);
				RTcmix.setpfieldRTcmix(2, relpos.y, objno);
				RTcmix.setpfieldRTcmix(3, relpos.z, objno);
				
			}
			
			
			// With flashtime 2, timer gains 0.5 per second, so the flash and its 4-second note
			// both take 4 seconds.
			timer = timer + Time.deltaTime * (1/flashtime);
			
			
			if (timer > 2 ){
				targettime = Time.time + UnityEngine.Random.Range(1.0f, 3.0f);
				timer = 0;
				
				trigaudio = 0;
			}
		}
	}
	
	void OnAudioFilterRead(float[] data, int channels){
		
		
		
		RTcmix.runRTcmix(data, objno, 0);
		
		if (RTcmix.checkbangRTcmix(objno) == 1)
		{
			RTcmix.SendScore("srand() bus_config(\"WAVETABLE\", \"aux 0-1 out\") bus_config(\"MOOGVCF\", \"aux 0-1 in\", \"aux 2-3 out\") bus_config(\"LOCALIZE\", \"aux 2-3 in\", \"out 0-1\") " +
			                 
			                 " ampenv = maketable(\"line\", 1000, 0,0, 1,1, 2,0)" +
			                 " cfreq = maketable(\"line\", \"nonorm\", 1000, 0,500, 1,1500, 2,500)" +
			                 " wave = maketable(\"wave\", 1000, \"saw\")" +
			                 " pmod = makerandom(\"even\", 20, 0.01, 0.12)" +
			                 " pmodamp = maketable(\"line\", 1000, 0,0, 1,0, 2,1)" +
			                 
			                 " srcXt = makeconnection(\"inlet\", 1, 1) " +
			                 " srcYt = makeconnection(\"inlet\", 2, 0) " +
			                 " srcZt = makeconnection(\"inlet\", 3, 5) " +
			                 " srcX = makefilter(srcXt, \"smooth\", 70)" +
			                 " srcY = makefilter(srcYt, \"smooth\", 70)" +
			                 " srcZ = makefilter(srcZt, \"smooth\", 70)" +
			                 
			                 " LOCALIZE(0, 0, 9999, 1, " +
			                 
			                 " srcX," +
			                 " srcZ," +
			                 " srcY, " +
			                 
			                 " 0, 0, 0, " +
			                 
			                 " 1, 1, " +
			                 " 0, " +
			                 " 1, 2)", objno);
		}
		
		
	}
	
	void OnApplicationQuit() {
		// Releases instance 2 when the application quits.
		RTcmix.destroy(objno);
	}
}

/// <summary>
/// Copy of the ptlight1 cycle on instance 3.
/// </summary>
public class ptlight4: MonoBehaviour {
	
	private Light ptlight;
	private float targettime;
	private float timer;
	public float flashtime;
	private Vector3 fflyposition;
	/// <summary>
	/// Instance 3, distinct from every other class's objno.
	/// </summary>
	private int objno = 3;
	private rtcmixmain RTcmix;
	int trigaudio;
	getMyTransform localsrc;
	
	// Use this for initialization
	void Start () {
		
		ptlight = GetComponent<Light>();
		ptlight.intensity = 0;
		ptlight.range = 0;
		targettime = UnityEngine.Random.Range(1.0f, 3.0f);
		timer = 0;
		if (flashtime == 0){
			flashtime = 1.0f;
		}
		
		fflyposition.Set (UnityEngine.Random.Range (-5.0f, 5.0f), UnityEngine.Random.Range (-2.0f, 2.0f), UnityEngine.Random.Range (-5.0f, 5.0f));
		transform.position = fflyposition;
		
		localsrc = GameObject.Find("observer").GetComponent<getMyTransform>();
		
		RTcmix = GameObject.Find("RTcmixmain").GetComponent<rtcmixmain>();
		RTcmix.initRTcmix(objno);
		
		RTcmix.SendScore("MAXBANG(0.1)", objno);
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Time.time > targettime) {
			
			float level = Mathf.PingPong (timer, 1.0f);
			ptlight.intensity = level;
			ptlight.range = level*2;
			fflyposition.Set (fflyposition.x + UnityEngine.Random.Range (-0.1f, 0.1f), fflyposition.y + UnityEngine.Random.Range (-0.1f, 0.1f), fflyposition.z + UnityEngine.Random.Range (-0.1f, 0.1f));
			transform.position = fflyposition;
			
			if (trigaudio == 0){
				
				
				// Pitch argument 10.06; the rest of the note score matches ptlight1.
				RTcmix.SendScore("WAVETABLE(0, " + flashtime*2 + ", 20000*ampenv, 10.06 + (pmod*pmodamp), 0.5, wave) MOOGVCF(0, 0, " + flashtime*2 + ", 1, 0, 0.5, 0, cfreq, 0.9) ", objno); 
				
				trigaudio = 1;
			}
			
			
			
			if (RTcmix != null)
			{
				
				Vector3 relpos;
				
				relpos = localsrc.getTransform(gameObject);
				
				RTcmix.setpfieldRTcmix(1, relpos.x, objno);
				RTcmix.setpfieldRTcmix(2, relpos.y, objno);
				RTcmix.setpfieldRTcmix(3, relpos.z, objno);
				
			}
			
			
			timer = timer + Time.deltaTime * (1/flashtime);
			
			
			// The test is strictly greater than 2, so a frame that lands timer exactly on 2 keeps
			// the flash going one more frame at level 0.
			if (timer > 2 ){
				targettime = Time.time + UnityEngine.Random.Range(1.0f, 3.0f);
				timer = 0;
				
				trigaudio = 0;
			}
		}
	}
	
	void OnAudioFilterRead(float[] data, int channels){
		
		
		
		RTcmix.runRTcmix(data, objno, 0);
		
		if (RTcmix.checkbangRTcmix(objno) == 1)
		{
			RTcmix.SendScore("srand() bus_config(\"WAVETABLE\", \"aux 0-1 out\") bus_config(\"MOOGVCF\", \"aux 0-1 in\", \"aux 2-3 out\") bus_config(\"LOCALIZE\", \"aux 2-3 in\", \"out 0-1\") " +
			                 
			                 " ampenv = maketable(\"line\", 1000, 0,0, 1,1, 2,0)" +
			                 " cfreq = maketable(\"line\", \"nonorm\", 1000, 0,500, 1,1500, 2,500)" +
			                 " wave = maketable(\"wave\", 1000, \"saw\")" +
			                 " pmod = makerandom(\"even\", 20, 0.01, 0.12)" +
			                 " pmodamp = maketable(\"line\", 1000, 0,0, 1,0, 2,1)" +
			                 
			                 " srcXt = makeconnection(\"inlet\", 1, 1) " +
			                 " srcYt = makeconnection(\"inlet\", 2, 0) " +
			                 " srcZt = makeconnection(\"inlet\", 3, 5) " +
			                 " srcX = makefilter(srcXt, \"smooth\", 70)" +
			                 " srcY = makefilter(srcYt, \"smooth\", 70)" +
			                 " srcZ = makefilter(srcZt, \"smooth\", 70)" +
			                 
			                 " LOCALIZE(0, 0, 9999, 1, " +
			                 
			                 " srcX," +
			                 " srcZ," +
			                 " srcY, " +
			                 
			                 " 0, 0, 0, " +
			                 
			                 " 1, 1, " +
			                 " 0, " +
			                 " 1, 2)", objno);
		}
		
		
	}
	
	void OnApplicationQuit() {
		// Releases instance 3 when the application quits.
		RTcmix.destroy(objno);
	}
}

/// <summary>
/// Copy of the ptlight1 cycle on instance 4.
/// </summary>
public class ptlight5: MonoBehaviour {
	
	private Light ptlight;
	private float targettime;
	private float timer;
	public float flashtime;
	private Vector3 fflyposition;
	/// <summary>
	/// Instance 4, distinct from every other class's objno.
	/// </summary>
	private int objno = 4;
	private rtcmixmain RTcmix;
	int trigaudio;
	getMyTransform localsrc;
	
	// Use this for initialization
	void Start () {
		
		ptlight = GetComponent<Light>();
		ptlight.intensity = 0;
		ptlight.range = 0;
		targettime = UnityEngine.Random.Range(1.0f, 3.0f);
		timer = 0;
		if (flashtime == 0){
			flashtime = 1.0f;
		}
		
		fflyposition.Set (UnityEngine.Random.Range (-5.0f, 5.0f), UnityEngine.Random.Range (-2.0f, 2.0f), UnityEngine.Random.Range (-5.0f, 5.0f));
		transform.position = fflyposition;
		
		localsrc = GameObject.Find("observer").GetComponent<getMyTransform>();
		
		RTcmix = GameObject.Find("RTcmixmain").GetComponent<rtcmixmain>();
		RTcmix.initRTcmix(objno);
		
		RTcmix.SendScore("MAXBANG(0.1)", objno);
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Time.time > targettime) {
			
			float level = Mathf.PingPong (timer, 1.0f);
			ptlight.intensity = level;
			ptlight.range = level*2;
			fflyposition.Set (fflyposition.x + UnityEngine.Random.Range (-0.1f, 0.1f), fflyposition.y + UnityEngine.Random.Range (-0.1f, 0.1f), fflyposition.z + UnityEngine.Random.Range (-0.1f, 0.1f));
			transform.position = fflyposition;
			
			if (trigaudio == 0){
				
				
				// Pitch argument 10.08; the rest of the note score matches ptlight1.
				RTcmix.SendScore("WAVETABLE(0, " + flashtime*2 + ", 20000*ampenv, 10.08 + (pmod*pmodamp), 0.5, wave) MOOGVCF(0, 0, " + flashtime*2 + ", 1, 0, 0.5, 0, cfreq, 0.9) ", objno); 
				
				trigaudio = 1;
			}
			
			
			
			if (RTcmix != null)
			{
				
				Vector3 relpos;
				
				// Position relative to the observer, sent again every frame of the flash so
				// LOCALIZE follows both the light's drift and the observer's movement.
				relpos = localsrc.getTransform(gameObject);
				
				RTcmix.setpfieldRTcmix(1, relpos.x, objno);
				RTcmix.setpfieldRTcmix(2, relpos.y, objno);
				RTcmix.setpfieldRTcmix(3, relpos.z, objno);
				
			}
			
			
			timer = timer + Time.deltaTime * (1/flashtime);
			
			
			if (timer > 2 ){
				targettime = Time.time + UnityEngine.Random.Range(1.0f, 3.0f);
				timer = 0;
				
				trigaudio = 0;
			}
		}
	}
	
	void OnAudioFilterRead(float[] data, int channels){
		
		
		
		RTcmix.runRTcmix(data, objno, 0);
		
		if (RTcmix.checkbangRTcmix(objno) == 1)
		{
			RTcmix.SendScore("srand() bus_config(\"WAVETABLE\", \"aux 0-1 out\") bus_config(\"MOOGVCF\", \"aux 0-1 in\", \"aux 2-3 out\") bus_config(\"LOCALIZE\", \"aux 2-3 in\", \"out 0-1\") " +
			                 
			                 " ampenv = maketable(\"line\", 1000, 0,0, 1,1, 2,0)" +
			                 " cfreq = maketable(\"line\", \"nonorm\", 1000, 0,500, 1,1500, 2,500)" +
			                 " wave = maketable(\"wave\", 1000, \"saw\")" +
			                 " pmod = makerandom(\"even\", 20, 0.01, 0.12)" +
			                 " pmodamp = maketable(\"line\", 1000, 0,0, 1,0, 2,1)" +
			                 
			                 " srcXt = makeconnection(\"inlet\", 1, 1) " +
			                 " srcYt = makeconnection(\"inlet\", 2, 0) " +
			                 " srcZt = makeconnection(\"inlet\", 3, 5) " +
			                 " srcX = makefilter(srcXt, \"smooth\", 70)" +
			                 " srcY = makefilter(srcYt, \"smooth\", 70)" +
			                 " srcZ = makefilter(srcZt, \"smooth\", 70)" +
			                 
			                 " LOCALIZE(0, 0, 9999, 1, " +
			                 
			                 " srcX," +
			                 " srcZ," +
			                 " srcY, " +
			                 
			                 " 0, 0, 0, " +
			                 
			                 " 1, 1, " +
			                 " 0, " +
			                 " 1, 2)", objno);
		}
		
		
	}
	
	void OnApplicationQuit() {
		// Releases instance 4 when the application quits.
		RTcmix.destroy(objno);
	}
}


/// <summary>
/// Copy of the ptlight1 cycle on instance 5.
/// </summary>
public class ptlight6: MonoBehaviour {
	
	private Light ptlight;
	private float targettime;
	private float timer;
	public float flashtime;
	private Vector3 fflyposition;
	/// <summary>
	/// Instance 5, distinct from every other class's objno.
	/// </summary>
	private int objno = 5;
	private rtcmixmain RTcmix;
	int trigaudio;
	getMyTransform localsrc;
	
	// Use this for initialization
	void Start () {
		
		ptlight = GetComponent<Light>();
		ptlight.intensity = 0;
		ptlight.range = 0;
		targettime = UnityEngine.Random.Range(1.0f, 3.0f);
		timer = 0;
		// A 0 left in the Inspector becomes 1, giving a 2-second flash and note.
		if (flashtime == 0){
			flashtime = 1.0f;
		}
		
		fflyposition.Set (UnityEngine.Random.Range (-5.0f, 5.0f), UnityEngine.Random.Range (-2.0f, 2.0f), UnityEngine.Random.Range (-5.0f, 5.0f));
		transform.position = fflyposition;
		
		localsrc = GameObject.Find("observer").GetComponent<getMyTransform>();
		
		RTcmix = GameObject.Find("RTcmixmain").GetComponent<rtcmixmain>();
		RTcmix.initRTcmix(objno);
		
		RTcmix.SendScore("MAXBANG(0.1)", objno);
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Time.time > targettime) {
			
			float level = Mathf.PingPong (timer, 1.0f);
			ptlight.intensity = level;
			ptlight.range = level*2;
			fflyposition.Set (fflyposition.x + UnityEngine.Random.Range (-0.1f, 0.1f), fflyposition.y + UnityEngine.Random.Range (-0.1f, 0.1f), fflyposition.z + UnityEngine.Random.Range (-0.1f, 0.1f));
			transform.position = fflyposition;
			
			if (trigaudio == 0){
				
				
				// Pitch argument 10.10; the rest of the note score matches ptlight1.
				RTcmix.SendScore("WAVETABLE(0, " + flashtime*2 + ", 20000*ampenv, 10.10 + (pmod*pmodamp), 0.5, wave) MOOGVCF(0, 0, " + flashtime*2 + ", 1, 0, 0.5, 0, cfreq, 0.9) ", objno); 
				
				trigaudio = 1;
			}
			
			
			
			if (RTcmix != null)
			{
				
				Vector3 relpos;
				
				relpos = localsrc.getTransform(gameObject);
				
				RTcmix.setpfieldRTcmix(1, relpos.x, objno);
				RTcmix.setpfieldRTcmix(2, relpos.y, objno);
				RTcmix.setpfieldRTcmix(3, relpos.z, objno);
				
			}
			
			
			timer = timer + Time.deltaTime * (1/flashtime);
			
			
			if (timer > 2 ){
				targettime = Time.time + UnityEngine.Random.Range(1.0f, 3.0f);
				timer = 0;
				
				trigaudio = 0;
			}
		}
	}
	
	void OnAudioFilterRead(float[] data, int channels){
		
		
		
		RTcmix.runRTcmix(data, objno, 0);
		
		if (RTcmix.checkbangRTcmix(objno) == 1)
		{
			RTcmix.SendScore("srand() bus_config(\"WAVETABLE\", \"aux 0-1 out\") bus_config(\"MOOGVCF\", \"aux 0-1 in\", \"aux 2-3 out\") bus_config(\"LOCALIZE\", \"aux 2-3 in\", \"out 0-1\") " +
			                 
			                 " ampenv = maketable(\"line\", 1000, 0,0, 1,1, 2,0)" +
			                 " cfreq = maketable(\"line\", \"nonorm\", 1000, 0,500, 1,1500, 2,500)" +
			                 " wave = maketable(\"wave\", 1000, \"saw\")" +
			                 " pmod = makerandom(\"even\", 20, 0.01, 0.12)" +
			                 " pmodamp = maketable(\"line\", 1000, 0,0, 1,0, 2,1)" +
			                 
			                 " srcXt = makeconnection(\"inlet\", 1, 1) " +
			                 " srcYt = makeconnection(\"inlet\", 2, 0) " +
			                 " srcZt = makeconnection(\"inlet\", 3, 5) " +
			                 " srcX = makefilter(srcXt, \"smooth\", 70)" +
			                 " srcY = makefilter(srcYt, \"smooth\", 70)" +
			                 " srcZ = makefilter(srcZt, \"smooth\", 70)" +
			                 
			                 " LOCALIZE(0, 0, 9999, 1, " +
			                 
			                 " srcX," +
			                 " srcZ," +
			                 " srcY, " +
			                 
			                 " 0, 0, 0, " +
			                 
			                 " 1, 1, " +
			                 " 0, " +
			                 " 1, 2)", objno);
		}
		
		
	}
	
	void OnApplicationQuit() {
		// Releases instance 5 when the application quits.
		RTcmix.destroy(objno);
	}
}


/// <summary>
/// Copy of the ptlight1 cycle on instance 6, the last of the seven.
/// </summary>
public class ptlight7: MonoBehaviour {
	
	private Light ptlight;
	private float targettime;
	private float timer;
	public float flashtime;
	private Vector3 fflyposition;
	/// <summary>
	/// Instance 6, distinct from every other class's objno.
	/// </summary>
	private int objno = 6;
	private rtcmixmain RTcmix;
	int trigaudio;
	getMyTransform localsrc;
	
	// Use this for initialization
	void Start () {
		
		ptlight = GetComponent<Light>();
		ptlight.intensity = 0;
		ptlight.range = 0;
		targettime = UnityEngine.Random.Range(1.0f, 3.0f);
		timer = 0;
		if (flashtime == 0){
			flashtime = 1.0f;
		}
		
		fflyposition.Set (UnityEngine.Random.Range (-5.0f, 5.0f), UnityEngine.Random.Range (-2.0f, 2.0f), UnityEngine.Random.Range (-5.0f, 5.0f));
		transform.position = fflyposition;
		
		localsrc = GameObject.Find("observer").GetComponent<getMyTransform>();
		
		RTcmix = GameObject.Find("RTcmixmain").GetComponent<rtcmixmain>();
		RTcmix.initRTcmix(objno);
		
		RTcmix.SendScore("MAXBANG(0.1)", objno);
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Time.time > targettime) {
			
			float level = Mathf.PingPong (timer, 1.0f);
			ptlight.intensity = level;
			ptlight.range = level*2;
			fflyposition.Set (fflyposition.x + UnityEngine.Random.Range (-0.1f, 0.1f), fflyposition.y + UnityEngine.Random.Range (-0.1f, 0.1f), fflyposition.z + UnityEngine.Random.Range (-0.1f, 0.1f));
			transform.position = fflyposition;
			
			if (trigaudio == 0){
				
				
				// Pitch argument 11.00, the highest of the seven classes; the rest of the note
				// score matches ptlight1.
				RTcmix.SendScore("WAVETABLE(0, " + flashtime*2 + ", 20000*ampenv, 11.00 + (pmod*pmodamp), 0.5, wave) MOOGVCF(0, 0, " + flashtime*2 + ", 1, 0, 0.5, 0, cfreq, 0.9) ", objno); 
				
				trigaudio = 1;
			}
			
			
			
			if (RTcmix != null)
			{
				
				Vector3 relpos;
				
				relpos = localsrc.getTransform(gameObject);
				
				RTcmix.setpfieldRTcmix(1, relpos.x, objno);
				RTcmix.setpfieldRTcmix(2, relpos.y, objno);
				RTcmix.setpfieldRTcmix(3, relpos.z, objno);
				
			}
			
			
			timer = timer + Time.deltaTime * (1/flashtime);
			
			
			if (timer > 2 ){
				targettime = Time.time + UnityEngine.Random.Range(1.0f, 3.0f);
				timer = 0;
				
				trigaudio = 0;
			}
		}
	}
	
	void OnAudioFilterRead(float[] data, int channels){
		
		
		
		RTcmix.runRTcmix(data, objno, 0);
		
		if (RTcmix.checkbangRTcmix(objno) == 1)
		{
			RTcmix.SendScore("srand() bus_config(\"WAVETABLE\", \"aux 0-1 out\") bus_config(\"MOOGVCF\", \"aux 0-1 in\", \"aux 2-3 out\") bus_config(\"LOCALIZE\", \"aux 2-3 in\", \"out 0-1\") " +
			                 
			                 " ampenv = maketable(\"line\", 1000, 0,0, 1,1, 2,0)" +
			                 " cfreq = maketable(\"line\", \"nonorm\", 1000, 0,500, 1,1500, 2,500)" +
			                 " wave = maketable(\"wave\", 1000, \"saw\")" +
			                 " pmod = makerandom(\"even\", 20, 0.01, 0.12)" +
			                 " pmodamp = maketable(\"line\", 1000, 0,0, 1,0, 2,1)" +
			                 
			                 " srcXt = makeconnection(\"inlet\", 1, 1) " +
			                 " srcYt = makeconnection(\"inlet\", 2, 0) " +
			                 " srcZt = makeconnection(\"inlet\", 3, 5) " +
			                 " srcX = makefilter(srcXt, \"smooth\", 70)" +
			                 " srcY = makefilter(srcYt, \"smooth\", 70)" +
			                 " srcZ = makefilter(srcZt, \"smooth\", 70)" +
			                 
			                 " LOCALIZE(0, 0, 9999, 1, " +
			                 
			                 " srcX," +
			                 " srcZ," +
			                 " srcY, " +
			                 
			                 " 0, 0, 0, " +
			                 
			                 " 1, 1, " +
			                 " 0, " +
			                 " 1, 2)", objno);
		}
		
		
	}
	
	void OnApplicationQuit() {
		// Releases instance 6 when the application quits.
		RTcmix.destroy(objno);
	}
}
