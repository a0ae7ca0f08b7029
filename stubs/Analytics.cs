// Stand-in for the Google Universal Analytics plug-in, not the plug-in itself: no hit leaves the
// machine; each event prints.
using UnityEngine;

public class Analytics
{
	public static readonly Analytics gua = new Analytics();

	public void sendEventHit(string eventCategory, string eventAction, string eventLabel, int eventValue) =>
		Engine.Print($"analytics: {eventCategory} |{eventAction} | {eventLabel} | {eventValue}");
}
