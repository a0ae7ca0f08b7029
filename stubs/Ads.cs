// Stand-ins for the ConsoliAds banner and StartApp interstitial ad plug-ins, not the plug-ins
// themselves: no ad network is reached; each call prints what was asked.
using UnityEngine;

public class ConsoliAds
{
	public static readonly ConsoliAds Instance = new ConsoliAds();
	public void ShowBanner(int sceneIndex) => Engine.Print("ads: banner " + sceneIndex);
}

namespace StartApp
{
	public static class StartAppWrapper
	{
		public static void loadAd() => Engine.Print("ads: interstitial loaded");
		public static void showAd() => Engine.Print("ads: interstitial shown");
	}
}
