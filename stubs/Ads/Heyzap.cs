// Stand-in for the Heyzap social plug-in: each call is logged, nothing is sent.
public static class Heyzap {
	public const int FLAG_NO_OPTIONS = 0;
	public static void start(int flags) => UnityEngine.Debug.Log("Heyzap start " + flags);
	public static void checkin() => UnityEngine.Debug.Log("Heyzap checkin");
}
