/*
 * Defines the delegates, the position and size enums, and the bridge interface used to drive
 * banner ad views.
 */
namespace AudienceNetwork
{
    /// <summary>
    /// Each event comes in two forms: an internal one that carries the view's uniqueId, and a
    /// public one without it.
    /// </summary>
    internal delegate void FBAdViewBridgeExternalCallback(int uniqueId);
    public delegate void FBAdViewBridgeCallback();
    internal delegate void FBAdViewBridgeErrorExternalCallback(int uniqueId, string error);
    public delegate void FBAdViewBridgeErrorCallback(string error);

    public enum AdPosition
    {
        CUSTOM,
        TOP,
        BOTTOM
    }

    public enum AdSize
    {
        BANNER_HEIGHT_50,
        BANNER_HEIGHT_90,
        RECTANGLE_HEIGHT_250
    }

    internal interface IAdViewBridge
    {
        /// <summary>
        /// Create returns the int id that Load, Show, DisableAutoRefresh, Release and every On*
        /// registration take to name the same view.
        /// </summary>
        int Create(string placementId, AdView adView, AdSize size);
        int Load(int uniqueId);
        bool Show(int uniqueId, double x, double y, double width, double height);
        void DisableAutoRefresh(int uniqueId);
        void Release(int uniqueId);

        /// <summary>
        /// The On* methods register a callback for one event on the view with that id; OnError
        /// passes along the error text.
        /// </summary>
        void OnLoad(int uniqueId, FBAdViewBridgeCallback callback);
        void OnImpression(int uniqueId, FBAdViewBridgeCallback callback);
        void OnClick(int uniqueId, FBAdViewBridgeCallback callback);
        void OnError(int uniqueId, FBAdViewBridgeErrorCallback callback);
        void OnFinishedClick(int uniqueId, FBAdViewBridgeCallback callback);
    }
}
