namespace GoogleMobileAds.Api
{
	// Position of ad view on the screen.
	public enum AdPosition
	{
		/// <summary>
		/// Member order sets the values, from Top as 0 to BottomRight as 5.
		/// </summary>
		Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight
	}
}
