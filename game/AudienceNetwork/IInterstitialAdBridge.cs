/*
 * Delegates for interstitial ad events: internal ones carry the ad's uniqueId, public ones don't.
 */
namespace AudienceNetwork
{
    // Callbacks used by bridging wrappers.
    internal delegate void FBInterstitialAdBridgeExternalCallback(int uniqueId);
    public delegate void FBInterstitialAdBridgeCallback();
    internal delegate void FBInterstitialAdBridgeErrorExternalCallback(int uniqueId, string error);
    public delegate void FBInterstitialAdBridgeErrorCallback(string error);
}
