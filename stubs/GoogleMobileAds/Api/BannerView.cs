// Stand-in for the Google Mobile Ads SDK (not the SDK): a banner with no network, which prints what
// a player would see.
using System;

namespace GoogleMobileAds.Api
{
	public class BannerView
	{
		readonly string adUnitId;
		readonly AdSize adSize;
		readonly AdPosition position;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
			this.adSize = adSize;
			this.position = position;
		}

		public void LoadAd(AdRequest request)
		{
			Console.WriteLine("banner " + adUnitId + " loaded: " + adSize + " at " + position + ", " + request);
		}

		public void Hide()
		{
			Console.WriteLine("banner hidden");
		}

		public void Show()
		{
			Console.WriteLine("banner shown");
		}
	}
}
