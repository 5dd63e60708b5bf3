// Stand-in for the AdMob plug-in for Unity (its banner script): no ad service here. It keeps what the
// game asked of it, so a run can show it: the banner shown or hidden, the margins, the rules applied.
using System.Linq;
using UnityEngine;

public class AdmobVNTIS : MonoBehaviour
{
    public enum Rules { ALIGN_PARENT_BOTTOM, ALIGN_PARENT_LEFT, CENTER_VERTICAL }

    public bool bannerShown;
    public float marginX, marginY;
    public Rules[] rules = new Rules[0];

    public void showBanner() => bannerShown = true;

    public void hideBanner() => bannerShown = false;

    public void setMargins(float x, float y)
    {
        marginX = x;
        marginY = y;
    }

    /// <summary>The first count rules of the array are applied.</summary>
    public void setRules(Rules[] rules, int count) => this.rules = rules.Take(count).ToArray();
}
