// Stand-in for the game engine's API (UnityEngine), not the engine: only what src/ calls, with the
// engine's part that the scripts rely on (frame loop, coroutines, contacts, scene switch).
// The host (example/, tests/) builds objects and runs frames with Engine.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#pragma warning disable 660, 661
namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;
		// The engine's null test: a destroyed object reads as null.
		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null) && !o.destroyed; }
		public static bool operator == (Object a, Object b) { return ReferenceEquals (a, b) || !a && !b; }
		public static bool operator != (Object a, Object b) { return !(a == b); }
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			Engine.objects.Add (this);
			transform = AddComponent<Transform> ();
		}

		public void SetActive (bool value) {
			if (activeSelf == value) return;
			activeSelf = value;
			if (value) Behaviours ().ForEach (b => b.Enable ());
			else Engine.routines.RemoveAll (r => r.owner.gameObject == this);
		}

		public bool CompareTag (string tag) { return this.tag == tag; }

		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }

		public T AddComponent<T> () where T : Component, new () {
			var component = new T { gameObject = this, name = name };
			components.Add (component);
			if (activeSelf && component is MonoBehaviour behaviour) behaviour.Enable ();
			return component;
		}

		public static GameObject Find (string name) { return Engine.objects.Find (o => o.activeSelf && o.name == name); }

		// Calls the named method, private ones too, on each behaviour of this object.
		public void SendMessage (string methodName, object value) { Behaviours ().ForEach (b => b.Call (methodName, value)); }

		internal List<MonoBehaviour> Behaviours () { return components.OfType<MonoBehaviour> ().ToList (); }
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	}

	public class MonoBehaviour : Component {
		bool awake;
		internal bool started;

		internal void Enable () {
			if (!awake) {
				awake = true;
				Call ("Awake");
			}
			Call ("OnEnable");
		}

		internal void Call (string method, params object[] args) {
			var m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DoNotWrapExceptions);
			m?.Invoke (this, args);
		}

		// Runs the routine up to its first yield at once.
		public void StartCoroutine (IEnumerator routine) { Engine.Step (new Engine.Routine { owner = this, body = routine }); }

		// Stops only that same enumerator object.
		public void StopCoroutine (IEnumerator routine) { Engine.routines.RemoveAll (r => r.body == routine); }

		public void StopAllCoroutines () { Engine.routines.RemoveAll (r => r.owner == this); }

		public static T FindObjectOfType<T> () where T : Component {
			return Engine.objects.Where (o => o.activeSelf).Select (o => o.GetComponent<T> ()).FirstOrDefault (c => c != null);
		}
	}

	// The host's side of the engine: the frame loop and the scene switch.
	public static class Engine {
		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public float resume; }
		internal static List<Routine> routines = new List<Routine> ();
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static AsyncOperation loading;

		internal static void Step (Routine routine) {
			routines.Remove (routine);
			if (!routine.body.MoveNext ()) return;
			routine.resume = Time.time + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
			routines.Add (routine);
		}

		// One frame: Start where due, Update on active objects, coroutines whose wait is over, then the scene switch.
		public static void Frame (float deltaTime) {
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var b in Behaviours ()) {
				if (b.gameObject.activeSelf && !b.started) {
					b.started = true;
					b.Call ("Start");
				}
			}
			foreach (var b in Behaviours ()) {
				if (b.gameObject.activeSelf && b.started) b.Call ("Update");
			}
			foreach (var r in routines.ToList ()) {
				if (routines.Contains (r) && r.resume <= Time.time) Step (r);
			}
			if (loading != null && loading.allowSceneActivation) Load (loading.sceneName);
		}

		// Drops the old scene's objects and coroutines; the host calls it too for a fresh scene.
		public static void Load (string scene) {
			foreach (var o in objects) {
				o.destroyed = true;
				o.components.ForEach (c => c.destroyed = true);
			}
			objects.Clear ();
			routines.Clear ();
			loading = null;
			Application.loadedLevelName = scene;
		}

		static List<MonoBehaviour> Behaviours () { return objects.SelectMany (o => o.Behaviours ()).ToList (); }
	}

	public class Transform : Component {
		public Vector3 localPosition;
		Vector3 angles;

		// Each angle reads 0..360 and pitch (x) only 0..90 or 270..360, as the engine reports it: past
		// 90 degrees it folds back and y and z turn by 180.
		public Vector3 localEulerAngles {
			get { return angles.x > 90 && angles.x < 270 ? new Vector3 (Wrap (180 - angles.x), Wrap (angles.y + 180), Wrap (angles.z + 180)) : angles; }
			set { angles = new Vector3 (Wrap (value.x), Wrap (value.y), Wrap (value.z)); }
		}

		static float Wrap (float angle) { return (angle % 360 + 360) % 360; }

		public void Rotate (float x, float y, float z) { localEulerAngles = new Vector3 (angles.x + x, angles.y + y, angles.z + z); }

		public void LookAt (Transform target) {
			float x = target.localPosition.x - localPosition.x, y = target.localPosition.y - localPosition.y, z = target.localPosition.z - localPosition.z;
			localEulerAngles = new Vector3 ((float)(-Math.Atan2 (y, Math.Sqrt (x * x + z * z)) * 180 / Math.PI), (float)(Math.Atan2 (x, z) * 180 / Math.PI), 0);
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			t = Math.Clamp (t, 0f, 1f);
			return new Vector3 (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf {
		public static float PingPong (float t, float length) { return length - Math.Abs (t % (2 * length) - length); }
	}

	public static class Time {
		public static float time, deltaTime, timeScale = 1;
	}

	// In memory; a missing key reads 0.
	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object> ();
		public static int GetInt (string key) { return prefs.GetValueOrDefault (key) is int value ? value : 0; }
		public static float GetFloat (string key) { return prefs.GetValueOrDefault (key) is float value ? value : 0; }
		public static void SetInt (string key, int value) { prefs [key] = value; }
		public static void SetFloat (string key, float value) { prefs [key] = value; }
		public static void DeleteAll () { prefs.Clear (); }
	}

	public static class Random {
		static System.Random random = new System.Random ();
		// The upper bound is exclusive.
		public static int Range (int min, int max) { return random.Next (min, max); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Application {
		public static string loadedLevelName;
		// The scene loads at the end of the first frame in which allowSceneActivation is true.
		public static AsyncOperation LoadLevelAsync (string name) { return Engine.loading = new AsyncOperation { sceneName = name }; }
	}

	public class AsyncOperation {
		public bool allowSceneActivation = true;
		internal string sceneName;
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Collider : Component { }

	public class Collision {
		public GameObject gameObject;
	}

	public class Material : Object { }

	public class AudioSource : Component {
		public float volume = 1;
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
	}
}

namespace UnityEngine.UI {
	public class Slider : Component { public float value; }
	public class RawImage : Component { public Color color; }
	public class Text : Component { public Color color; }
}

// Only imported by the scripts.
namespace UnityEngine.SceneManagement { }
namespace UnityEngine.EventSystems { }
namespace UnityEngine.Events { }
