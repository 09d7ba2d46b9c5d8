// Stands in for the AdMob interstitial script that the game finds on the object tagged "AdMobs".
// There is no ad service here: it records that an interstitial was asked for and shows nothing.
using UnityEngine;

public class AdMobsInter : MonoBehaviour
{
    public int asked;

    public void ShowAds()
    {
        asked++;
    }
}
