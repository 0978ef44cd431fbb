/// <summary>
/// Ad enums; GDPRConsent starts as Unset, its zero value, before Accept or Deny.
/// </summary>
public enum BannerPosition { TOP, BOTTOM };
public enum SupportedAdTypes { None, Banner, Interstitial, Rewarded };
public enum GDPRConsent { Unset = 0, Accept, Deny };
