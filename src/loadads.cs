using UnityEngine;

public class loadads : MonoBehaviour
{

 	

    // Start is called before the first frame update
    void Start()
    {
	
	admob.Admob.Instance().removeBanner("Left");	
	admob.Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_ID","YOUR_ADMOB_INTERSTITIAL_ID");
	admob.Admob.Instance().loadInterstitial();
	// Shows the interstitial right after requesting it, then requests another one.
	admob.Admob.Instance().showInterstitial();
	admob.Admob.Instance().loadInterstitial();
	admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner,admob.AdPosition.TOP_LEFT,0,"Top");	
	// Loads scene 1 after 3 seconds, whatever state the ads are in.
	Invoke("loadlevel",3f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
	void loadlevel()
	{
	Application.LoadLevel(1);	
	}
}
