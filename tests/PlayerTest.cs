using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from a known save: an empty save folder and the game's first values, then
/// runs the player's commands and returns what they printed.
/// </summary>
public abstract class PlayerTest {
	protected PlayerTest() {
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "drift-tests", Guid.NewGuid().ToString());
		GameManager.CarLock = new[] { "1", "1", "1", "1", "1" };
		GameManager.TrackLock = new[] { "1", "1", "1" };
		GameManager.PlayersCASH = 12000;
		GameManager.SelectedCar = "car7";
		GameManager.SelectedRace = "Race1";
		AudioListener.volume = 1;
		Input.axes.Clear();
		Program.Start(false);
	}

	protected static string Run(params string[] commands) {
		var output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try {
			foreach (string command in commands)
				Program.Run(command);
		} finally {
			Console.SetOut(console);
		}
		return output.ToString();
	}

	protected static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

	// Loads a race and waits past the countdown, so the race has started.
	protected static void StartRace(bool android = false) {
		Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
		Run("load Race1", "wait 10.1");
	}

	protected static Vector3 CarPosition => GameObject.Find("Car").transform.position;
}
