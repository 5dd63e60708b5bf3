/*
 * Shows the banner on click, through the AdmobVNTIS component found by object name in Start.
 */
using UnityEngine;

public class clickToShowBanner : MonoBehaviour {

    private AdmobVNTIS admob;

	// Use this for initialization
	private void Start () {
        admob = (AdmobVNTIS)GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	}

    private void OnMouseDown () {
        admob.showBanner();
        // Writes 30% of the screen width and height into the GUIText. A 1080 by 1920 screen shows
        // "324 576".
        GetComponent<GUIText>().text = (0.3*Screen.width) + " " + (0.3*Screen.height);
	}
}
