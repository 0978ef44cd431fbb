/*
 * Delegates for native ad events, each in an internal form with the uniqueId and a public form
 * without it.
 */
namespace AudienceNetwork
{
    // Callbacks used by bridging wrappers.
    internal delegate void FBNativeAdBridgeExternalCallback(int uniqueId);
    public delegate void FBNativeAdBridgeCallback();
    internal delegate void FBNativeAdBridgeErrorExternalCallback(int uniqueId, string error);
    public delegate void FBNativeAdBridgeErrorCallback(string error);
    /// <summary>
    /// Reports a validation result as a single success flag.
    /// </summary>
    public delegate void FBNativeAdHandlerValidationCallback(bool success);
}
