// Stand-in for the Google Mobile Ads SDK (not the SDK): an interstitial with no network, which
// prints what a player would see; once shown, the player closes it at once, which raises AdClosed.
using System;

namespace GoogleMobileAds.Api
{
	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;

		public event EventHandler<EventArgs> AdClosed;

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			Console.WriteLine("interstitial " + adUnitId + " loaded, " + request);
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			Console.WriteLine("interstitial shown");
			Console.WriteLine("interstitial closed by the player");
			AdClosed?.Invoke(this, EventArgs.Empty);
		}

		public void Destroy()
		{
			loaded = false;
			Console.WriteLine("interstitial destroyed");
		}
	}
}
