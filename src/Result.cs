/*
 * Each time it is enabled on non-Japanese systems, shows a Chartboost interstitial with a 30%
 * chance.
 */
using UnityEngine;

public class Result : MonoBehaviour {

	void OnEnable() {
		if(Application.systemLanguage != SystemLanguage.Japanese){
			if(Random.value <0.3f)ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
		}
	}
	
	void Update(){
	}
}
