// Stand-in for the Appodeal ads plugin, not the ad service: it plays nothing. Initialising reports
// the video loaded; showing reports it shown, finished and closed, in that order.
namespace AppodealAds.Unity.Common
{
    public interface INonSkippableVideoAdListener
    {
        void onNonSkippableVideoLoaded();
        void onNonSkippableVideoFailedToLoad();
        void onNonSkippableVideoShown();
        void onNonSkippableVideoFinished();
        void onNonSkippableVideoClosed();
    }
}

namespace AppodealAds.Unity.Api
{
    using AppodealAds.Unity.Common;

    public class Appodeal
    {
        public const int NON_SKIPPABLE_VIDEO = 128;
        static bool initialized;
        static INonSkippableVideoAdListener videoListener;

        public static void initialize(string appKey, int adTypes)
        {
            initialized = true;
            if (videoListener != null)
                videoListener.onNonSkippableVideoLoaded();
        }

        public static void setNonSkippableVideoCallbacks(INonSkippableVideoAdListener listener)
        {
            videoListener = listener;
        }

        /// <summary>False before initialising or with no listener.</summary>
        public static bool show(int adTypes)
        {
            if (!initialized || videoListener == null)
                return false;
            videoListener.onNonSkippableVideoShown();
            videoListener.onNonSkippableVideoFinished();
            videoListener.onNonSkippableVideoClosed();
            return true;
        }
    }
}
