using System;
namespace AppodealAds.Unity.Api
{
	/// <summary>
	/// Ad reward user event arguments containing the amount of currency rewarded.
	/// </summary>
    public class AdRewardUserEventArgs : EventArgs
    {
		/// <summary>
		/// Gets or sets the amount.
		/// </summary>
		/// <value>The amount.</value>
        public int Amount { get; set; }
    }
}
