// Stand-ins for the ad services (AdsInappManager, CrossPromotion): each ask is logged, nothing is shown.
using UnityEngine;

public class AdsInappManager : MonoBehaviour
{
    public void showVideoAd() { Debug.Log("ad asked: video"); }
    public void showInterstitialAd() { Debug.Log("ad asked: interstitial"); }
}

public class CrossPromotion : MonoBehaviour
{
    public void showCPInterstatial() { Debug.Log("cross promotion asked: interstitial"); }
    public void showCPIcon() { Debug.Log("cross promotion asked: icon"); }
}
