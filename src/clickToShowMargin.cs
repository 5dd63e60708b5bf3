/*
 * On click, sets the banner margins to 0.3 and 0.3 through the AdmobVNTIS component found by
 * object name in Start.
 */
using UnityEngine;

public class clickToShowMargin : MonoBehaviour {

    private AdmobVNTIS admob;

	// Use this for initialization
	private void Start () {
        admob = (AdmobVNTIS)GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	}

	private void OnMouseDown () {
        admob.setMargins(0.3f, 0.3f);
	}
}
