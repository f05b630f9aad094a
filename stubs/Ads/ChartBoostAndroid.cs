// Stand-in for the ChartBoost ad plug-in for Android: each call is logged, no ad is shown.
public static class ChartBoostAndroid {
	public static void init(string appId, string appSignature) => UnityEngine.Debug.Log("ChartBoost init " + appId);
	public static void onStart() => UnityEngine.Debug.Log("ChartBoost onStart");
	public static void cacheInterstitial(string location) => UnityEngine.Debug.Log("ChartBoost cacheInterstitial");
	public static void showInterstitial(string location) => UnityEngine.Debug.Log("ChartBoost showInterstitial");
}
