// Stand-in for the Unity engine's player loop (UnityEngine): the scene, the frame, scene loading,
// Time, Input, Application, Screen, Debug and Resources. Engine is the host's side of it: the
// player registers scenes and prefabs here, sets the frame's input and runs frames.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

public static class Engine {
	public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
	public static string sceneName;
	internal static List<GameObject> objects = new List<GameObject>();
	internal static bool building;
	internal static int frame;
	static string levelToLoad;
	static float fixedTime;

	internal static void Add(GameObject go) => objects.Add(go);
	public static IEnumerable<GameObject> Active() => objects.Where(go => go && go.activeInHierarchy).ToArray();
	static IEnumerable<MonoBehaviour> Scripts() => Active().SelectMany(go => go.components.OfType<MonoBehaviour>().ToArray()).Where(s => s && s.enabled);

	internal static GameObject Build(Func<GameObject> builder) {
		bool outer = building;
		building = true;
		try { return builder(); } finally { building = outer; }
	}

	// Awake for every script of go and its children that is active and not awake yet.
	internal static void Wake(GameObject go) {
		if (building || !go.activeInHierarchy) return;
		foreach (var s in go.components.OfType<MonoBehaviour>().ToArray())
			if (!s.awoken) { s.awoken = true; s.Send("Awake"); }
		foreach (var child in go.transform.children.ToArray()) Wake(child.gameObject);
	}

	public static void LoadScene(string name) {
		foreach (var go in objects) go.destroyed = true;
		objects = new List<GameObject>();
		sceneName = name;
		Build(() => { scenes[name](); return null; });
		foreach (var go in objects.ToArray()) if (go.transform.parent == null) Wake(go);
	}

	internal static void RequestLoad(string name) {
		if (scenes.ContainsKey(name)) levelToLoad = name;
		else Debug.Log("Error: scene '" + name + "' couldn't be loaded because it is not registered");
	}

	public static void Send(GameObject go, string message, params object[] args) {
		foreach (var s in go.components.OfType<MonoBehaviour>().ToArray()) if (s.enabled) s.Send(message, args);
		foreach (var child in go.transform.children.ToArray()) Send(child.gameObject, message, args);
	}

	public static void Frame(float seconds) {
		frame++;
		Time.deltaTime = seconds * Time.timeScale;
		Time.time += Time.deltaTime;
		foreach (var s in Scripts()) if (!s.started) { s.started = true; s.Send("Start"); }
		// During these steps Time.deltaTime keeps the frame's value, unlike Unity, which returns
		// the fixed step of 0.02 inside FixedUpdate.
		for (fixedTime += Time.deltaTime; fixedTime >= 0.02f; fixedTime -= 0.02f) {
			foreach (var go in Active()) go.GetComponent<Rigidbody>()?.forces.Clear();
			foreach (var s in Scripts()) s.Send("FixedUpdate");
			foreach (var go in Active()) go.GetComponent<Rigidbody>()?.Step(0.02f);
		}
		foreach (var s in Scripts()) s.Send("Update");
		foreach (var s in Scripts()) s.RunScheduled();
		foreach (var s in Scripts()) s.Send("LateUpdate");
		// Each camera renders in turn, between its own scripts' OnPreRender and OnPostRender.
		foreach (var camera in Scripts().GroupBy(s => s.GetComponent<Camera>()).Where(g => g.Key && g.Key.enabled).ToArray()) {
			foreach (var s in camera) s.Send("OnPreRender");
			camera.Key.renderedFog = RenderSettings.fog;
			foreach (var s in camera) s.Send("OnPostRender");
		}
		foreach (var s in Scripts()) s.Send("OnGUI");
		objects.RemoveAll(go => go.destroyed);
		Input.mouseDown = Input.mouseUp = false;
		GUI.clicked = null;
		if (levelToLoad != null) { string name = levelToLoad; levelToLoad = null; LoadScene(name); }
	}
}

public static class Time {
	public static float deltaTime;
	public static float time;
	public static float timeScale = 1;
}

public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
public enum KeyCode { Space }

public struct Touch {
	public Vector2 position;
	public TouchPhase phase;
}

public static class Input {
	public static Touch[] touches = new Touch[0];
	public static Vector3 mousePosition;
	public static bool mouseDown, mouseHeld, mouseUp;
	public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
	public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
	public static bool GetKey(KeyCode key) => GetAxis(key.ToString()) != 0;
	/// <summary>
	/// The button number is ignored, so every button reads the same state, unlike Unity, which
	/// tracks each button apart.
	/// </summary>
	public static bool GetMouseButtonDown(int button) => mouseDown;
	public static bool GetMouseButton(int button) => mouseHeld;
	public static bool GetMouseButtonUp(int button) => mouseUp;
}

public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

public static class Application {
	public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
	public static string persistentDataPath = "saves";
	public static void LoadLevel(string name) => Engine.RequestLoad(name);
	public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
}

public static class Screen {
	/// <summary>
	/// The screen is fixed at 960 by 640, unlike Unity, which reports the real display size.
	/// </summary>
	public static int width => 960;
	public static int height => 640;
}

public static class Debug {
	public static void Log(object message) => Console.WriteLine(message);
}

public static class Resources {
	public static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
	/// <summary>
	/// A path with no registered prefab throws here, unlike Unity's Resources.Load, which returns
	/// null.
	/// </summary>
	public static Object Load(string path) => new GameObject(prefabs[path]);
}
}
