// Stand-in for the ad network. AdController is the ad service the game finds on the object named
// "AdController": each call writes a log line naming the ad asked for; no ad network is rebuilt.
// AudienceNetwork.AdView is the ad SDK's banner view, which its bridge interface names: empty here.
using UnityEngine;

public class AdController : MonoBehaviour
{
	public void showVideoAd() { Debug.Log("AdController: video ad"); }
	public void showInterstitial() { Debug.Log("AdController: interstitial ad"); }
}

namespace AudienceNetwork
{
	public class AdView { }
}
