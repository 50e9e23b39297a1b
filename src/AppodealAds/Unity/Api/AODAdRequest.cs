using System;
namespace AppodealAds.Unity.Api
{
	/// <summary>
	/// A <see cref="AODAdRequest"/> specifies the data and the application-makes request object.
	/// </summary>
    public class AODAdRequest
    {
		/// <summary>
		/// Version of the request class (not of the plugin)
		/// </summary>
        public const string Version = "0.0.1";

		/// <summary>
		/// Constant for emulators uses this value as device ID.
		/// </summary>
        public const string TestDeviceSimulator = "SIMULATOR";
    }
}
