// The listener interface for receiving in-app event messages 

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	internal interface IInAppPurchaseListener
	{
		/// <summary>
		/// FireIsValidPurchase answers per sku; FireOnInAppPurchaseFinished receives the result.
		/// </summary>
		void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);

		bool FireIsValidPurchase(string sku);
	}
}
