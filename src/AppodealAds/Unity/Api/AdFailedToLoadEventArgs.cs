using System;
namespace AppodealAds.Unity.Api
{
	/// <summary>
	/// Ad failed to load event arguments containing the message associated with the failure.
	/// </summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
		/// <summary>
		/// Gets or sets the message.
		/// </summary>
		/// <value>The message.</value>
        public string Message { get; set; }
    }
}
