using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	// Interface for Google Mobile Ads banner API.
	internal interface IGoogleMobileAdsBannerClient
	{
		/// <summary>
		/// The position is fixed at creation, and no member moves an existing banner.
		/// </summary>
		void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

		void LoadAd(AdRequest request);

		void ShowBannerView();
		
		void HideBannerView();

		void DestroyBannerView();
	}
}
