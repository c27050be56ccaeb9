// Stand-in for the ad wrappers (DorbeVan, TeldetixAli, AdmobScript). Ads are not rebuilt: each call
// prints one line that names it and shows nothing else.
using UnityEngine;

public static class DorbeVan
{
    public static void ShowChartboost() { Debug.Log("DorbeVan.ShowChartboost"); }
    public static void ShowUnityAd() { Debug.Log("DorbeVan.ShowUnityAd"); }
}

public static class TeldetixAli
{
    public enum TeldetixAdPostion { TopLeft, BottomLeft, TopCenter, BottomCenter, TopRight, BottomRight }

    public static void ShowAddBanner(TeldetixAdPostion position) { Debug.Log("TeldetixAli.ShowAddBanner " + position); }
    public static void HideAddBanner() { Debug.Log("TeldetixAli.HideAddBanner"); }
    public static void ShowUnityAd() { Debug.Log("TeldetixAli.ShowUnityAd"); }
}

public class AdmobScript : MonoBehaviour
{
    public static AdmobScript instance;

    void Awake() { instance = this; }
    public void showInterstitial() { Debug.Log("AdmobScript.showInterstitial"); }
    public void RequestInterstitial() { Debug.Log("AdmobScript.RequestInterstitial"); }
}
