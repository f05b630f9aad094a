/*
 * The start: a console host that does Unity's part. It registers the scenes and prefabs, loads
 * "Splash" and runs the commands read from standard input, one per line (see README.md).
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Each simulated frame lasts a sixtieth of a second, and commands advance time only in whole
	/// frames of this length.
	/// </summary>
	const float FrameTime = 1f / 60;

	public static void Main(string[] args) {
		Start(args.Contains("--android"));
		string line;
		while ((line = Console.ReadLine()) != null)
			Run(line);
	}

	public static void Start(bool android) {
		// With the invariant culture, every number parsed here or printed by show uses a dot,
		// whatever the machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
		Scenes.Register();
		// No frame runs here, so Splash's scripts are awake but get Start only with the first
		// command that runs a frame.
		Engine.LoadScene("Splash");
	}

	// Runs one command; one that can't be done says why and the player goes on.
	public static void Run(string line) {
		string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) return;
		try {
			switch (a[0]) {
				case "load":
					// This is checked first because LoadScene indexes the table directly, and its
					// KeyNotFoundException is not among the exceptions caught below.
					if (!Engine.scenes.ContainsKey(a[1])) throw new ArgumentException("no scene named " + a[1]);
					// Loaded as the engine loads its first scene, at normal speed.
					Time.timeScale = 1;
					Engine.LoadScene(a[1]);
					break;
				case "wait": Wait(Number(a[1])); break;
				case "tap": Touch(a[1], 0); break;
				case "hold": Touch(a[1], Number(a[2])); break;
				case "click": Click(a[1]); break;
				// An axis keeps its value on every later frame until it is set again; GetKey reads
				// the axis named after the key, so "key Space 1" holds Space down.
				case "key": Input.axes[a[1]] = Number(a[2]); break;
				case "slide": Slide(Find(a[1]), Number(a[2]), Number(a[3]), a.Length > 4 ? Number(a[4]) : 0); break;
				case "trigger":
					// Only the first letter is raised: "enter" becomes OnTriggerEnter, while
					// "ENTER" becomes OnTriggerENTER and is refused.
					string message = "OnTrigger" + char.ToUpper(a[1][0]) + a[1].Substring(1);
					if (message != "OnTriggerEnter" && message != "OnTriggerStay" && message != "OnTriggerExit") throw new ArgumentException("trigger takes enter, stay or exit");
					Engine.Send(Find(a[2]), message, Find(a[3]).GetComponent<Collider>() ?? throw new ArgumentException(a[3] + " has no collider"));
					break;
				case "collide": Collide(Find(a[1]), new Vector3(Number(a[2]), Number(a[3]), Number(a[4])), Number(a[5])); break;
				case "gui":
					// The words are rejoined so a label with spaces still matches; GUI.Button sees
					// it for this one frame only, as Frame clears it at the end.
					GUI.clicked = string.Join(" ", a.Skip(1));
					Engine.Frame(FrameTime);
					break;
				case "send":
					// Only this object's own scripts are searched, not its children's, and every
					// script that has the method gets the call.
					var scripts = Find(a[1]).components.OfType<MonoBehaviour>().Where(s => MonoBehaviour.Method(s.GetType(), a[2]) != null).ToArray();
					if (scripts.Length == 0) throw new ArgumentException(a[1] + " has no method " + a[2]);
					foreach (var script in scripts) script.Send(a[2]);
					break;
				case "show":
					if (a.Length > 1) Show(Find(a[1]));
					else Show();
					break;
				default: throw new ArgumentException("unknown command " + a[0]);
			}
		} catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException) {
			// Other exception types are not caught and end the program; an index past the given
			// arguments is reported as a missing argument.
			Console.WriteLine("can't do '" + line + "': " + (e is IndexOutOfRangeException ? "missing argument" : e.Message));
		}
	}

	static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object named " + name);

	static void Wait(float seconds) {
		// The time is rounded to whole frames: wait 1 runs 60 frames, wait 0.01 runs one (0.6
		// rounds to 1) and wait 0.005 runs none.
		for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--)
			Engine.Frame(FrameTime);
	}

	static Vector2 Centre(GUITexture texture) {
		Rect r = texture.screenRect;
		return new Vector2(r.x + r.width / 2, r.y + r.height / 2);
	}

	static GUITexture TextureOf(string name) => Find(name).GetComponent<GUITexture>() ?? throw new ArgumentException(name + " has no GUITexture");

	/// <summary>
	/// A touch gets one Began frame, then Stationary frames while the hold lasts, then one Ended
	/// frame; a tap is just Began and Ended, and hold 0.5 has about 29 Stationary frames.
	/// </summary>
	static void Touch(string name, float seconds) {
		var texture = TextureOf(name);
		var touch = new UnityEngine.Touch { position = Centre(texture), phase = TouchPhase.Began };
		Input.touches = new[] { touch };
		Engine.Frame(FrameTime);
		// The loop also ends once the texture's object is destroyed, as when the touch loads
		// another scene.
		for (float held = FrameTime; held < seconds && texture; held += FrameTime) {
			touch.phase = TouchPhase.Stationary;
			Input.touches = new[] { touch };
			Engine.Frame(FrameTime);
		}
		touch.phase = TouchPhase.Ended;
		// A destroyed texture gets no Ended phase, so the new scene sees no touch at all.
		Input.touches = texture ? new[] { touch } : new UnityEngine.Touch[0];
		Engine.Frame(FrameTime);
		Input.touches = new UnityEngine.Touch[0];
	}

	static void Click(string name) {
		var texture = TextureOf(name);
		Input.mousePosition = Centre(texture);
		// Frame clears mouseDown after this frame, while mouseHeld stays set until it is cleared
		// below.
		Input.mouseDown = Input.mouseHeld = true;
		Engine.Frame(FrameTime);
		// If the first frame destroyed the texture, the release lands off screen, so the new
		// scene's buttons don't take it.
		if (!texture) Input.mousePosition = new Vector3(-1, -1, 0);
		Input.mouseHeld = false;
		Input.mouseUp = true;
		Engine.Frame(FrameTime);
	}

	// The body runs forward at speed, leaning roll degrees; its wheels turn to match and slip.
	static void Slide(GameObject go, float speed, float slip, float roll) {
		var body = go.GetComponent<Rigidbody>() ?? throw new ArgumentException(go.name + " has no Rigidbody");
		go.transform.rotation = Quaternion.Euler(0, go.transform.eulerAngles.y, roll);
		body.velocity = go.transform.forward * speed;
		foreach (var wheel in Children(go).Select(c => c.GetComponent<WheelCollider>()).Where(w => w)) {
			// At 10 units per second and the 0.35 radius that Scenes gives, 10 / (2π × 0.35) ≈
			// 4.55 turns per second, which is about 273 rpm.
			wheel.rpm = speed / (2 * MathF.PI * wheel.radius) * 60;
			wheel.sidewaysSlip = slip;
		}
	}

	static System.Collections.Generic.IEnumerable<GameObject> Children(GameObject go) =>
		go.transform.children.SelectMany(t => Children(t.gameObject).Prepend(t.gameObject));

	static void Collide(GameObject go, Vector3 point, float speed) {
		// The normal points from the contact to the object: an object at the origin hit at (0, 0,
		// 5) with speed 3 gets normal (0, 0, -1) and relativeVelocity (0, 0, -3).
		Vector3 normal = (go.transform.position - point).normalized;
		var contact = new ContactPoint { point = point, normal = normal };
		Engine.Send(go, "OnCollisionEnter", new Collision { contacts = new[] { contact }, relativeVelocity = normal * speed });
	}

	static string Escape(string text) => text.Replace("\n", "\\n");

	static void Show() {
		Console.WriteLine("scene " + Engine.sceneName);
		foreach (var go in Engine.Active()) {
			var text = go.GetComponent<GUIText>();
			if (text) Console.WriteLine(go.name + ": " + Escape(text.text));
		}
	}

	// One line: the object's place, then what each of its components holds.
	static void Show(GameObject go) {
		var parts = new System.Collections.Generic.List<string> { go.name + " position " + go.transform.position + " rotation " + go.transform.eulerAngles };
		foreach (var c in go.components) {
			switch (c) {
				case GUIText t: parts.Add("text " + Escape(t.text) + " fontSize " + t.fontSize); break;
				case GUITexture t:
					Rect r = t.pixelInset;
					parts.Add($"alpha {t.color.a} inset ({r.x}, {r.y}, {r.width}, {r.height})");
					break;
				case Camera camera: parts.Add($"camera enabled {camera.enabled} fog {camera.renderedFog}"); break;
				case AudioSource s: parts.Add($"sound playing {s.isPlaying} played {s.played} pitch {s.pitch:0.00}"); break;
				case ParticleSystem p: parts.Add($"particles playing {p.isPlaying} emitted {p.emitted} cleared {p.cleared}"); break;
				case WheelCollider w:
					parts.Add($"wheel grounded {w.isGrounded} rpm {w.rpm:0} motorTorque {w.motorTorque:0} brakeTorque {w.brakeTorque:0} steerAngle {w.steerAngle:0.0} sidewaysStiffness {w.sidewaysFriction.stiffness:0.000} forwardStiffness {w.forwardFriction.stiffness:0.000}");
					break;
				case Rigidbody b: parts.Add("velocity " + b.velocity + " forces " + string.Join(" ", b.forces.Select(f => f.force + " at " + f.position))); break;
				case MeshFilter m:
					Vector3[] vertices = m.mesh.vertices;
					parts.Add("mesh " + vertices.Length + " vertices " + string.Join(" ", vertices.Take(8)));
					break;
			}
		}
		Console.WriteLine(string.Join("; ", parts));
	}
}
