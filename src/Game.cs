using UnityEngine;

public class Game : MonoBehaviour {

	public int startTimeFirstAdSeconds = 180; //3 minuti dopo che l'utente è entrato nel gioco
	public int timeBetweenAdsSeconds = 180; //3 minuti tra una interstitial e l'altra

	// Use this for initialization
	void Start () {
		// Delays are read only once here, and renaming ShowADs silently breaks this string-based
		// call.
		InvokeRepeating ("ShowADs", startTimeFirstAdSeconds, timeBetweenAdsSeconds);
	}
	
	void ShowADs () {
		AdmobAd.Instance ().LoadInterstitialAd (false);
	}
}
