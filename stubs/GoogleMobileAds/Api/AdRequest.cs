// Stand-in for the Google Mobile Ads SDK (not the SDK): an ad request, which names its test devices.
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		readonly List<string> testDevices;

		AdRequest(List<string> testDevices)
		{
			this.testDevices = testDevices;
		}

		public override string ToString()
		{
			return "test devices " + string.Join(", ", testDevices);
		}

		public class Builder
		{
			readonly List<string> testDevices = new List<string>();

			public Builder AddTestDevice(string deviceId)
			{
				testDevices.Add(deviceId);
				return this;
			}

			public AdRequest Build()
			{
				return new AdRequest(testDevices);
			}
		}
	}
}
