/*
 * Declares seven ad event callbacks, one carrying a reward amount and one a failure message.
 */
namespace AppodealAds.Unity.Common
{
    interface IAdListener
    {
        void FireRewardUser(int amount);
        void FireAdLoaded();
        void FireAdFailedToLoad(string message);
        void FireAdOpened();
        void FireAdClosing();
        void FireAdClosed();
        void FireAdLeftApplication();
    }
}
