using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StartAppInterstitial : MonoBehaviour
{
	
	
	IEnumerator Start()
    {
        StartApp.StartAppWrapper.loadAd(); //Load interstitial ad.
        // Gives the ad time to load before it is shown.
        yield return new WaitForSeconds(2.75f); //Wait for 2.75 seconds
        StartApp.StartAppWrapper.showAd(); //Show interstitial ad.
    }
}
