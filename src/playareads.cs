/*
 * Replaces the top banner with a bottom-left one, initializes the AdMob, Unity Ads and AppLovin
 * SDKs, and shows one interstitial as the scene starts.
 */
using UnityEngine;

public class playareads : MonoBehaviour
{

 	

    // Start is called before the first frame update
    void Start()
    {
	
	admob.Admob.Instance().removeBanner("Top");
	admob.Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_ID","YOUR_ADMOB_INTERSTITIAL_ID");
	admob.Admob.Instance().loadInterstitial();
	admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner,admob.AdPosition.BOTTOM_LEFT,0,"Left");
	UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
    	AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");
        AppLovin.InitializeSdk();
        AppLovin.PreloadInterstitial();
        // Only one interstitial is shown: Unity Ads if ready, else a preloaded AppLovin one, else
        // AdMob, which is then loaded again for later.
        if (UnityEngine.Advertisements.Advertisement.IsReady())
        {
            UnityEngine.Advertisements.Advertisement.Show();
        }
        else if (AppLovin.IsPreloadedInterstitialVideo())
        {
            AppLovin.ShowInterstitial();
        }
	else 
        {
		admob.Admob.Instance().showInterstitial();
		admob.Admob.Instance().loadInterstitial();
	}	
    }

    // Update is called once per frame
    void Update()
    {
        
    }

}
