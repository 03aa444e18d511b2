// In-app Purchase handler

using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
	public interface IInAppPurchaseHandler
	{
		//  To be implemented by publisher.
		void OnInAppPurchaseFinished(IInAppPurchaseResult result);

		// To be implemented by publisher.
		bool IsValidPurchase(string sku);
		
		/// <summary>
		/// The key has a getter only, so the implementer supplies it and callers cannot set it.
		/// </summary>
		string AndroidPublicKey { get; }
	}
}
