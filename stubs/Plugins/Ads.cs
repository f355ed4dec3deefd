// Ad SDK stand-ins (not the real ad SDKs): AdsManager logs the banner requests it gets; the dislike listener
// types are what AdDislike hands to the Android bridge stand-in.
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    public bool bannerShown;
    public void showBannerAd() { bannerShown = true; Debug.Log("Ad: banner shown"); }
    public void CloseBannerAd() { bannerShown = false; Debug.Log("Ad: banner closed"); }
}

namespace ByteDance.Union
{
    public interface IDislikeInteractionListener { }

    public sealed class DislikeInteractionCallback : AndroidJavaProxy
    {
        public readonly IDislikeInteractionListener listener;
        public DislikeInteractionCallback(IDislikeInteractionListener listener)
            : base("DislikeInteractionCallback") => this.listener = listener;
    }
}
