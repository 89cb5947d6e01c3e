using UnityEngine;

public class levelselectionads : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
	// Swaps the "Top" banner for a bottom-left one named "Left". Other scripts remove banners by
	// these names.
	admob.Admob.Instance().removeBanner("Top");
	admob.Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_ID","YOUR_ADMOB_INTERSTITIAL_ID");
	admob.Admob.Instance().loadInterstitial();

        admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner,admob.AdPosition.BOTTOM_LEFT,0,"Left");	
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
