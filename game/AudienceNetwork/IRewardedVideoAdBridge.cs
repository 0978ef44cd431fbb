/*
 * Delegates for rewarded video events: internal forms pass the uniqueId, public forms omit it.
 */
namespace AudienceNetwork
{
    // Callbacks used by bridging wrappers.
    internal delegate void FBRewardedVideoAdBridgeExternalCallback(int uniqueId);
    public delegate void FBRewardedVideoAdBridgeCallback();
    internal delegate void FBRewardedVideoAdBridgeErrorExternalCallback(int uniqueId, string error);
    public delegate void FBRewardedVideoAdBridgeErrorCallback(string error);
}
