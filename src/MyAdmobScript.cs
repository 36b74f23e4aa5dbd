/*
 * Wraps one AdMob advertising client in static methods so other scripts can initialize it, preload
 * a banner and a non-rewarded ad, and show or hide them. InitAds has to run first because every
 * other method uses the shared client it assigns. The game manager calls InitAds in Awake and
 * LoadAd later in Start.
 */
using UnityEngine;
using SA.CrossPlatform;
using SA.CrossPlatform.Advertisement;

public class MyAdmobScript : MonoBehaviour {

    public static UM_iAdsClient client;

    public static void InitAds()
    {
        // Each call replaces the shared client. The initialization result is only logged, and
        // nothing here waits for it.
        client = UM_AdvertisementService.GetClient(UM_AdPlatform.AdMob);
        client.Initialize((result) =>
        {
            if (result.IsSucceeded)
            {
                Debug.Log("Advertesment platfrom is ready to be used.");
            }
            else
            {
                Debug.Log("Failed to init " + result.Error.FullMessage);
            }
        });
    }
    

    public static void LoadAd()
    {
        client.Banner.Load((result) =>
        {
            if (result.IsSucceeded)
            {
                Debug.Log("Banner ad loaded");
            }
            else
            {
                Debug.Log("Failed to load banner ads: " + result.Error.Message);
            }
        });

        client.NonRewardedAds.Load((result) =>
        {
            if (result.IsSucceeded)
            {
                Debug.Log("NonRewardedAds loaded");

            }
            else
            {
                Debug.Log("Failed to load NonRewardedAds: " + result.Error.Message);
            }
        });
    }

    public static void ShowAd()
    {
        // Shows the ad only once it has finished loading; otherwise the call does nothing.
        if (client.NonRewardedAds.IsReady)
        {
            client.NonRewardedAds.Show(() => { Debug.Log("Non Rewarded Ads closed"); });
        }
    }
    
    public static void ShowBanner()
    {
        if (client.Banner.IsReady)
            client.Banner.Show(() => { Debug.Log("Banner"); });
    }
    
    public static void HideBanner()
    {
        client.Banner.Hide();
    }

}
