// Stand-in for the ad service's handler: no ad network runs here. Asking for an ad is counted and logged,
// and no ad is shown.
using UnityEngine;

public class AdsHandler : MonoBehaviour
{
    public static AdsHandler Instance;
    public int adsAskedFor;
    void Awake()
    {
        Instance = this;
    }
    public void ShowUnityAd()
    {
        adsAskedFor++;
        Debug.Log("Ad asked for: no ad network in this build");
    }
}
