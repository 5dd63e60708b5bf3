/*
 * Hides the banner on click, through the AdmobVNTIS component that Start finds on the object named
 * AdmobVNTISObject.
 */
using UnityEngine;

public class clickToHideBanner : MonoBehaviour {

    private AdmobVNTIS admob;

	// Use this for initialization
	private void Start () {
        admob = (AdmobVNTIS)GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	}
	
	private void OnMouseDown () {
        admob.hideBanner();
	}
}
