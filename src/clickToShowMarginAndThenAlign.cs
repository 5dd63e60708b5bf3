/*
 * On click, sets the banner margins and then a single ALIGN_PARENT_BOTTOM rule, using the
 * AdmobVNTIS component found by object name in Start.
 */
using UnityEngine;

public class clickToShowMarginAndThenAlign : MonoBehaviour {

    private AdmobVNTIS admob;

	// Use this for initialization
	private void Start () {
        admob = (AdmobVNTIS)GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	}

	private void OnMouseDown () {
        admob.setMargins(0.1f, 0f);

        AdmobVNTIS.Rules[] rules = new AdmobVNTIS.Rules[1];

        rules[0] = AdmobVNTIS.Rules.ALIGN_PARENT_BOTTOM;

        // The count argument, 1, matches the length of the rules array.
        admob.setRules(rules, 1);
	}
}
