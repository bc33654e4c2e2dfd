// Stand-ins for the ad services: the engine's ads package (UnityEngine.Advertisements) and the mobile ads
// plug-in's native ad type. No ad network is reached: an ad shown is logged and counts as watched to its end.
namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public System.Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static void Show(string placementId = "video", ShowOptions showOptions = null)
        {
            Debug.Log("ad shown: " + placementId);
            showOptions?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}

namespace GoogleMobileAds.Api
{
    public class CustomNativeTemplateAd
    {
    }
}
