// The start: a console program that does the engine's part. It builds the objects that the game's
// scenes would hold, joins the real scripts to them as a scene would, plays frames of the engine
// stand-in (stubs/), delivers the car's contacts and prints what the scripts did.
// Usage: dotnet run --project example -- LVL_NO=3 MUSIC=0 MUSIC_VOLUME=0.5 [CHK_HOME=1]
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the loading scene's objects: a SOUND object whose Sound_Manager holds the music source, a
/// slider and three wheel markers handed to Loading_Script.
/// </summary>
public class Loading_Scene {

	public AudioSource Music;
	public Slider Bar;
	public GameObject[] Wheel_Obj;

	/// <summary>
	/// Engine.Load runs first, so earlier objects and coroutines are dropped and loadedLevelName
	/// reads "Loading", which the frame loop in Main watches. The fields are assigned after
	/// AddComponent has already run Awake and OnEnable, but Start waits for the next Engine.Frame,
	/// and by then they are set.
	/// </summary>
	public Loading_Scene () {
		Engine.Load ("Loading");
		var sound = new GameObject ("SOUND");
		Music = sound.AddComponent<AudioSource> ();
		sound.AddComponent<Sound_Manager> ().BG_Sound = Music;
		Bar = new GameObject ("Slider").AddComponent<Slider> ();
		// Three separate active objects, "Wheel 1" to "Wheel 3", that Loading_Script receives as
		// its wheel markers.
		Wheel_Obj = Enumerable.Range (1, 3).Select (i => new GameObject ("Wheel " + i)).ToArray ();
		var loading = new GameObject ("Loading").AddComponent<Loading_Script> ();
		loading.SliderBar = Bar;
		loading.Wheel_Obj = Wheel_Obj;
	}
}

/// <summary>
/// Builds the play scene's objects for the level scripts, with the tracks and the character made
/// inactive so nothing on them wakes until SetActive(true).
/// </summary>
public class Play_Scene {

	/// <summary>
	/// One track per level: LVL_NO 1 to 10 maps to index 0 to 9, as Main reads it back.
	/// </summary>
	public GameObject[] Lvl_Track = new GameObject[10];
	public GameObject Character_Obj, Target, Zone, Body;
	public GameObject[] Wheels;
	public RCC_Camera Camera;
	public Look_Target_Arrow Top_Arrow, Camera_Arrow;
	public MoveObject Block;
	public Move_Pole Pole;
	public Move_Hammer Hammer;
	public RawImage Image;
	public Text Label;

	public Play_Scene () {
		Engine.Load ("PlayArea_Final");
		for (int k = 0; k < Lvl_Track.Length; k++) {
			Lvl_Track [k] = Inactive ("Track " + (k + 1));
			// LVL_Check_Points is added to an inactive track, so its Awake and OnEnable wait until
			// the track is activated; its three checkpoint objects are separate, active objects.
			Lvl_Track [k].AddComponent<LVL_Check_Points> ().CheckPoint_Obj = Enumerable.Range (1, 3).Select (i => new GameObject ("Checkpoint " + i)).ToArray ();
		}
		Character_Obj = Inactive ("Character");
		var manager = new GameObject ("Level_Manager").AddComponent<Level_Manager> ();
		manager.Lvl_Track = Lvl_Track;
		manager.Character_Obj = Character_Obj;

		Camera = new GameObject ("Camera").AddComponent<RCC_Camera> ();
		Target = new GameObject ("Target");
		Target.AddComponent<bl_MiniMapItem> ();
		// The arrows sit at the origin, so LookAt toward (10, 0, 0) gives a yaw of atan2(10, 0) =
		// 90 degrees.
		Target.transform.localPosition = new Vector3 (10, 0, 0);
		Top_Arrow = Arrow ("Top arrow", false);
		Camera_Arrow = Arrow ("Camera arrow", true);

		Zone = new GameObject ("Parking zone");
		Zone.AddComponent<LVL_Complete_CHK> ();
		// Each hazard gets Over_Collision before its mover, so a contact sent to it reaches both
		// behaviours, in that order.
		Block = Hazard<MoveObject> ("Block");
		Block.delay_Time = 0.3f;
		Pole = Hazard<Move_Pole> ("Pole");
		Pole.value = 2;
		Hammer = Hazard<Move_Hammer> ("Hammer");
		Hammer.value = 10;

		Image = new GameObject ("Image").AddComponent<RawImage> ();
		Image.gameObject.AddComponent<Image_Open_Close> ();
		Label = new GameObject ("Label").AddComponent<Text> ();
		// The label's fader is switched from image to text after AddComponent; the flags are in
		// place before its Start runs in the next frame.
		var fade = Label.gameObject.AddComponent<Image_Open_Close> ();
		fade.RAW_IMG = false;
		fade.TXT = true;

		// Each part's tag equals its name, e.g. "FL_WHEEL", and it carries a Collider for trigger
		// contacts.
		Wheels = new[] { "FL_WHEEL", "FR_WHEEL", "RL_WHEEL", "RR_WHEEL" }.Select (Car_Part).ToArray ();
		Body = Car_Part ("CAR_BODY");
	}

	// The car's part: a contact between one of its parts and a zone or hazard.
	public static void Contact (GameObject obj, string message, GameObject part) {
		// A collision passes a Collision naming the part; any other message, such as
		// OnTriggerEnter or OnTriggerExit, passes the part's Collider. The message goes to every
		// behaviour on obj, and one without that method is skipped.
		obj.SendMessage (message, message == "OnCollisionEnter" ? new Collision { gameObject = part } : part.GetComponent<Collider> ());
	}

	public static GameObject Car_Part (string tag) {
		var part = new GameObject (tag) { tag = tag };
		part.AddComponent<Collider> ();
		return part;
	}

	static GameObject Inactive (string name) {
		var obj = new GameObject (name);
		// Deactivated before any component is added, so components added later stay unwoken until
		// SetActive(true).
		obj.SetActive (false);
		return obj;
	}

	static Look_Target_Arrow Arrow (string name, bool camera_Obj) {
		var arrow = new GameObject (name).AddComponent<Look_Target_Arrow> ();
		arrow.Arrow = new GameObject (name + " mesh");
		arrow.Camera_Obj = camera_Obj;
		return arrow;
	}

	static T Hazard<T> (string name) where T : MonoBehaviour, new () {
		var hazard = new GameObject (name);
		hazard.AddComponent<Over_Collision> ();
		return hazard.AddComponent<T> ();
	}
}

public static class Program {

	/// <summary>
	/// One character per object, "O" when active and "-" when not, e.g. "OO-".
	/// </summary>
	static string Lit (GameObject[] objs) { return string.Join ("", objs.Select (o => o.activeSelf ? "O" : "-")); }

	static void Main (string[] args) {
		// Each argument is a PlayerPrefs key as the game's menus would have saved it.
		foreach (var pair in args.Select (a => a.Split ('='))) {
			// A value with a dot becomes a float, e.g. MUSIC_VOLUME=0.5, and any other an int,
			// e.g. LVL_NO=3; the invariant culture reads the dot as the decimal separator on any
			// locale.
			if (pair [1].Contains ('.')) {
				PlayerPrefs.SetFloat (pair [0], float.Parse (pair [1], CultureInfo.InvariantCulture));
			} else {
				PlayerPrefs.SetInt (pair [0], int.Parse (pair [1]));
			}
		}

		var loading = new Loading_Scene ();
		// Frames of 0.05 s run until Engine.Frame switches the scene at its end; every tenth
		// frame, each half second, prints the bar and the lit wheels.
		for (int frame = 1; Application.loadedLevelName == "Loading"; frame++) {
			Engine.Frame (0.05f);
			if (frame % 10 == 0) {
				Console.WriteLine ($"Loading: bar {loading.Bar.value}, wheels lit {Lit (loading.Wheel_Obj)}");
			}
		}
		// The loading scene's objects are destroyed by now, but their fields still hold the last
		// values.
		Console.WriteLine ($"Scene {Application.loadedLevelName} loaded; music playing {loading.Music.isPlaying}, volume {loading.Music.volume}; CHK_HOME {PlayerPrefs.GetInt ("CHK_HOME")}");
		// CHK_HOME=1 sends the loading scene to Splash instead of the play area.
		if (Application.loadedLevelName == "Splash") {
			Console.WriteLine ("Splash is the game's menu scene, not part of this code: stop.");
			return;
		}

		var play = new Play_Scene ();
		// The first frame runs Start on every active behaviour, Level_Manager included.
		Engine.Frame (0.125f);
		// FindIndex gives the active track's index, so adding 1 yields the level number, or 0 when
		// none is active.
		Console.WriteLine ($"Level set-up: active track {Array.FindIndex (play.Lvl_Track, t => t.activeSelf) + 1}, timeLeft {PlayArea.timeLeft}, LVL_Coin {PlayArea.LVL_Coin}, Total_point {PlayArea.Total_point}, character active {play.Character_Obj.activeSelf}");

		Engine.Frame (0.125f);
		var points = play.Lvl_Track [PlayerPrefs.GetInt ("LVL_NO") - 1].GetComponent<LVL_Check_Points> ();
		Console.WriteLine ($"Checkpoints: Current_Point {PlayArea.Current_Point}, active {Lit (points.CheckPoint_Obj)}");
		// Next_Point_True is called once per checkpoint, three calls in all, and the last still
		// raises Current_Point.
		for (int k = 0; k < points.CheckPoint_Obj.Length; k++) {
			points.Next_Point_True ();
			Console.WriteLine ($"Car reached checkpoint {k + 1}: Current_Point {PlayArea.Current_Point}, active {Lit (points.CheckPoint_Obj)}");
		}

		foreach (var mode in new[] { RCC_Camera.CameraMode.TOP, RCC_Camera.CameraMode.FOLLOW }) {
			play.Camera.cameraMode = mode;
			Engine.Frame (0.125f);
			// Only one arrow's mesh is active per camera mode, so the active one is reported.
			var shown = play.Top_Arrow.Arrow.activeSelf ? play.Top_Arrow : play.Camera_Arrow;
			Console.WriteLine ($"Camera {mode}: {shown.name} shows, yaw {shown.transform.localEulerAngles.y} toward the target");
		}

		foreach (var wheel in play.Wheels) {
			Play_Scene.Contact (play.Zone, "OnTriggerEnter", wheel);
		}
		// Each outer step is eight frames of 0.125 s, one simulated second; the loop ends once the
		// level completes or after 10 s.
		for (int second = 1; PlayArea.CHK_LEVEL_Complete == 0 && second <= 10; second++) {
			for (int k = 0; k < 8; k++) {
				Engine.Frame (0.125f);
			}
			Console.WriteLine ($"Parked {second} s: counter {LVL_Complete_CHK.counter}, CHK_LEVEL_Complete {PlayArea.CHK_LEVEL_Complete}; block x {play.Block.transform.localPosition.x:F2}, pole y {play.Pole.transform.localPosition.y:F2}, hammer angle {play.Hammer.transform.localEulerAngles.x}, image alpha {play.Image.color.a:F2}, label alpha {play.Label.color.a:F2}");
		}

		// A Collision carrying the car body is sent to the hammer's behaviours.
		Play_Scene.Contact (play.Hammer.gameObject, "OnCollisionEnter", play.Body);
		Console.WriteLine ($"Car body hit the hammer: CHK_GameOver {PlayArea.CHK_GameOver}");
	}
}
