// Stand-in for the AdMob plug-in for Unity (its interstitial script): no ad service here. It counts
// the interstitials the game asked to show.
using UnityEngine;

public class AdmobVNTIS_Interstitial : MonoBehaviour
{
    public int interstitialsShown;

    public void showInterstitialImmediately() => interstitialsShown++;
}
