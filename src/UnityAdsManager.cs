/*
 * Adapts the Unity Ads SDK to the ad-provider interface and offers rewarded video only, since
 * banner and interstitial report unavailable and do nothing. CustomStart initializes the SDK with
 * the platform value from local data when the platform is supported. showVideo then plays an ad if
 * one is ready, and its result callback runs the reward only when the ad finished and restarts
 * music afterwards.
 */
using UnityEngine;
using System;
using UnityEngine.Advertisements;

public class UnityAdsManager : PersistentLocalSingleton<UnityAdsManager>, AdProviderInterface
{
    #region AD_PROVIDER_INTERFACE

    public bool hasBanner()
    {
        return false;
    }

    public void showBanner(string bannerAlignment, Action onClickAction)
    {
    }

    public void hideBanner()
    {
    }

    public bool hasInterstitial()
    {
        return false;
    }

    public void showInterstitial(Action onClickAction)
    {
    }

    public bool hasVideo()
    {
        return Advertisement.IsReady();
    }

    /// <summary>
    /// When no ad is ready, nothing plays and no callback ever runs, so the caller gets neither a
    /// reward nor any notice.
    /// </summary>
    public void showVideo(string placement, Action onRewardAction )
    {
        // Always null here, so skipped and failed ads run nothing besides the log and the music
        // restart.
        Action onSkipped = null;
        Action onFailed = null;

        if (Advertisement.IsReady())
        {
            var options = new ShowOptions
            {
                resultCallback = result =>
                {

                    Debug.Log("Unity Ads : " + result);

                    switch (result)
                    {
                        case ShowResult.Finished:
                            if (onRewardAction!=null)
                            {
                                onRewardAction();

                            }
                            break;
                        case ShowResult.Skipped:
                            if (onSkipped != null)
                                onSkipped();

                            break;
                        case ShowResult.Failed:
                            if (onFailed != null)
                                onFailed();

                            break;
                        default:
                            throw new ArgumentOutOfRangeException("result");
                    }
                    SoundManager.Instance.restartMusic();
                }
            };

            // The placement argument is not passed on; null is given instead.
            Advertisement.Show(null, options);
        }
    }
    #endregion

    #region Hyper
    // Use this for initialization
    protected override void CustomStart()
    {
        Debug.Log("UNITY ADS CUSTOM: start");
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize(CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.unityAds.getPlatformValue, false);
            Debug.Log("UNITY ADS CUSTOM: try initialized " + Application.platform + "  / "+  CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.unityAds.getPlatformValue);
        }
        else
        {
            Debug.Log("UNITY ADS CUSTOM: Platform not supported!");
        }
    }

    #endregion

}
