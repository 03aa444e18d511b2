using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	// Interface for Google Mobile Ads interstitial API.
	internal interface IGoogleMobileAdsInterstitialClient
	{
		/// <summary>
		/// The ad unit id is set once at creation; LoadAd takes only the request.
		/// </summary>
		void CreateInterstitialAd(string adUnitId);

		void LoadAd(AdRequest request);

        /// <summary>
        /// IsLoaded reports whether an ad is ready for ShowInterstitial.
        /// </summary>
        bool IsLoaded();

		void ShowInterstitial();
		
		void DestroyInterstitial();
			
		// Sets the in-app purchase params for interstitial.
		void SetInAppPurchaseParams(
			IInAppPurchaseListener listener,
			string androidPublicKey);
	}
}
