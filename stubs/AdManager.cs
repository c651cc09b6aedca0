// Plain stand-in for the game's ad service: it shows no ad and only logs that one was asked for.
public class AdManager {
	public static AdManager instance = new AdManager();

	public void ShowInterstitial(bool value) {
		UnityEngine.Debug.Log("AdManager: interstitial asked for (" + value + "); no ad shown");
	}
}
