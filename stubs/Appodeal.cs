// Stand-in for the ad service SDK (AppodealAds.Unity.Api.Appodeal and
// AppodealAds.Unity.Common.IVideoAdListener), which can't be had here. No network: once
// initialized for a type an ad of that type is loaded; showing it writes that it was shown to
// standard error, tells the video listener (finished unless Skip is set), and loads the next one.
using System.Collections.Generic;
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Common
{
    public interface IVideoAdListener
    {
        void onVideoLoaded();
        void onVideoFailedToLoad();
        void onVideoShown();
        void onVideoFinished();
        void onVideoClosed();
        void onVideoClicked();
    }
}

namespace AppodealAds.Unity.Api
{
    public static class Appodeal
    {
        static readonly HashSet<int> loaded = new HashSet<int>();
        static IVideoAdListener videoListener;

        // What the host prints: every ad type shown so far, in order.
        public static readonly List<int> Shown = new List<int>();

        // While set, the player skips each video: it is shown and closed but never finished.
        public static bool Skip;

        public static void disableLocationPermissionCheck() { }

        public static void initialize(string appKey, int adTypes) { loaded.Add(adTypes); }

        public static bool isLoaded(int adType) { return loaded.Contains(adType); }

        public static void setVideoCallbacks(IVideoAdListener listener) { videoListener = listener; }

        public static void show(int adType)
        {
            if (!loaded.Contains(adType)) return;
            loaded.Remove(adType);
            Shown.Add(adType);
            UnityEngine.Debug.Log("ad shown: type " + adType);
            if (videoListener != null)
            {
                videoListener.onVideoShown();
                if (!Skip) videoListener.onVideoFinished();
                videoListener.onVideoClosed();
            }
            loaded.Add(adType);
        }

        // A fresh start of the program: nothing loaded, shown or listened to.
        internal static void Reset()
        {
            loaded.Clear();
            Shown.Clear();
            Skip = false;
            videoListener = null;
        }
    }
}
