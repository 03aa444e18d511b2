/*
 * Keeps one interstitial ad loaded: one is requested at start, and each closed ad is destroyed and
 * replaced by a newly loaded one. The showing method is a coroutine, so callers must start it with
 * StartCoroutine.
 */
using GoogleMobileAds.Api;
using System.Collections;
using System;
using UnityEngine;

public class InstertitialReklam : MonoBehaviour
{

    InterstitialAd InstertitialReklamObjesi;
    bool reklamBekleniyor;


    // Use this for initialization
    void Start()
    {

        // Null sender and args are passed because this method doubles as the AdClosed handler.
        InstertitialAdversitingLoad(null, null);
    }

    public IEnumerator InstertitialReklamiGoster()
    {

        // Checks once per frame until the ad is loaded; a press while one check waits adds no
        // second one.
        if (reklamBekleniyor)
            yield break;
        reklamBekleniyor = true;
        while (!InstertitialReklamObjesi.IsLoaded())
        {
            yield return null;
        }
        reklamBekleniyor = false;

        InstertitialReklamObjesi.Show();
    }

    public void InstertitialAdversitingLoad(object sender, EventArgs args)
    {
        if (InstertitialReklamObjesi != null)
        {
            // Releases the previous ad before replacing it; on the first call the field is still
            // null.
            InstertitialReklamObjesi.Destroy();
        }
        InstertitialReklamObjesi = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
        InstertitialReklamObjesi.AdClosed += InstertitialAdversitingLoad;

        AdRequest InstertitialReklamAdRequest = new AdRequest.Builder()
            .AddTestDevice("SIMULATOR")
            .AddTestDevice("YOUR_TEST_DEVICE_ID")
            .Build();

        InstertitialReklamObjesi.LoadAd(InstertitialReklamAdRequest);
    }
}
