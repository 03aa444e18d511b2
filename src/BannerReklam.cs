/*
 * On start, places a smart-size banner at the screen bottom and loads an ad into it, marking
 * simulator and one device as test.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class BannerReklam : MonoBehaviour
{
    public BannerView reklamObjesi;
    AdRequest reklamiAl;

    void Start()
    {
        reklamObjesi = new BannerView("YOUR_BANNER_AD_UNIT_ID",AdSize.SmartBanner,AdPosition.Bottom);

        reklamiAl = new AdRequest.Builder().AddTestDevice("SIMULATOR").AddTestDevice("YOUR_TEST_DEVICE_ID").Build();

        reklamObjesi.LoadAd(reklamiAl);
    }

	
	
}
