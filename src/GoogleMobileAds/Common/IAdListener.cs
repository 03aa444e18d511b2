namespace GoogleMobileAds.Common
{
	// The listener interface for receiving ad network events.
	internal interface IAdListener
	{
		/// <summary>
		/// One call per ad event; only a failed load carries a message.
		/// </summary>
		void FireAdLoaded();
		
		void FireAdFailedToLoad(string message);
		
		void FireAdOpened();

		void FireAdClosing();

		void FireAdClosed();
		
		void FireAdLeftApplication();
	}
}
