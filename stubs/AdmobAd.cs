// A plain stand-in for the ad plug-in: it shows no ad and reaches no network, it only records the
// requests.
using System.Collections.Generic;
using UnityEngine;

public class AdmobAd : MonoBehaviour
{
	public readonly List<string> requests = new ();

	public static AdmobAd Instance ()
	{
		return GameObject.Find ("AdmobAd")?.GetComponent<AdmobAd> () ?? new GameObject ("AdmobAd").AddComponent<AdmobAd> ();
	}

	public void ShowInterstitialAd () { requests.Add ("show"); }

	public void LoadInterstitialAd (bool flag) { requests.Add ("load " + flag); }
}
