/*
 * On click, applies the ALIGN_PARENT_LEFT and CENTER_VERTICAL rules to the banner, using the
 * AdmobVNTIS component found by object name in Start.
 */
using UnityEngine;

public class clickToShowRules : MonoBehaviour {

    private AdmobVNTIS admob;

	// Use this for initialization
	private void Start () {
        admob = (AdmobVNTIS)GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
	}

	private void OnMouseDown () {
        AdmobVNTIS.Rules[] rules = new AdmobVNTIS.Rules[2];
        rules[0] = AdmobVNTIS.Rules.ALIGN_PARENT_LEFT;
        rules[1] = AdmobVNTIS.Rules.CENTER_VERTICAL;
        // The count argument, 2, matches the number of rules in the array.
        admob.setRules(rules, 2);
	}
}
