/*
 * On click, shows the interstitial ad immediately, using the AdmobVNTIS_Interstitial component
 * that Start finds on the object named AdmobVNTISInterstitialObject.
 */
using UnityEngine;

public class clicktoloadinterstitial : MonoBehaviour {

    private AdmobVNTIS_Interstitial admob;

	// Use this for initialization
	private void Start () {
        admob = (AdmobVNTIS_Interstitial)GameObject.Find("AdmobVNTISInterstitialObject").GetComponent("AdmobVNTIS_Interstitial");
	}
	
	private void OnMouseDown () {
        admob.showInterstitialImmediately();
	}
}
