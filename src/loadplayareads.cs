using UnityEngine;

public class loadplayareads : MonoBehaviour
{

 	

    // Start is called before the first frame update
    void Start()
    {
	
	// Replaces the "Left" banner with a top-left "Top" banner. It preloads interstitials from all
	// three networks but shows none.
	admob.Admob.Instance().removeBanner("Left");
	admob.Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_ID","YOUR_ADMOB_INTERSTITIAL_ID");
	admob.Admob.Instance().loadInterstitial();
	admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner,admob.AdPosition.TOP_LEFT,0,"Top");

	UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
    	AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");
        AppLovin.InitializeSdk();
        AppLovin.PreloadInterstitial();	
	
    }

    // Update is called once per frame
    void Update()
    {
        
    }

}
