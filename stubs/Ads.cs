// Stand-ins for the ad SDKs (Chartboost, AdMob, nend): no ads here; each call is kept as one line
// through Debug.Log.
using UnityEngine;

namespace ChartboostSDK {

public class CBLocation {
	public static CBLocation Default = new CBLocation ();
	public override string ToString () { return "Default"; }
}

public class Chartboost {
	public static void showMoreApps (CBLocation location) { Debug.Log ("Chartboost.showMoreApps(" + location + ")"); }
	public static void showInterstitial (CBLocation location) { Debug.Log ("Chartboost.showInterstitial(" + location + ")"); }
}

}

public class AdMobManager : MonoBehaviour {
	public void show () { Debug.Log ("AdMobManager.show()"); }
	public void hide () { Debug.Log ("AdMobManager.hide()"); }
}

public class NendAdIcon : MonoBehaviour {
	public void Show () { Debug.Log ("NendAdIcon.Show()"); }
	public void Hide () { Debug.Log ("NendAdIcon.Hide()"); }
	public void Pause () { Debug.Log ("NendAdIcon.Pause()"); }
	public void Resume () { Debug.Log ("NendAdIcon.Resume()"); }
}
