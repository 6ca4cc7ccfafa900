using UnityEngine;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

/// <summary>
/// Shows the result screen's ads. Sits beside ResultDriftManager, which doubles the reward once a
/// rewarded video finishes. After the no-ads purchase the interstitial and the banner stay off.
/// </summary>
public class AdsManager : MonoBehaviour, IRewardedVideoAdListener
{
    void Start()
    {
        Appodeal.setRewardedVideoCallbacks(this);
    }

    public void ShowInterStitial()
    {
        if (!PlayerPrefs.HasKey("NoAds"))
        {
            Appodeal.show(Appodeal.INTERSTITIAL);
        }
    }

    public void ShowBanner()
    {
        if (!PlayerPrefs.HasKey("NoAds"))
        {
            Appodeal.show(Appodeal.BANNER_BOTTOM);
        }
    }

    public void HideBanner()
    {
        Appodeal.hide(Appodeal.BANNER_BOTTOM);
    }

    public void ShowRewarded()
    {
        Appodeal.show(Appodeal.REWARDED_VIDEO);
    }

    public void onRewardedVideoFinished(double amount, string name)
    {
        GetComponent<ResultDriftManager>().AddDoubleReward();
    }
}
