/*
 * On Japanese-language systems, one object persists across scenes: it activates the GameFeat
 * Android plugin at startup and again on every resume, and it handles the Escape key. On other
 * languages the object destroys itself. In scene 0, Escape asks the plugin for an exit popup,
 * passing the activity and this object's name; in any other scene it loads scene 0.
 */
using UnityEngine;

public class GameFeat : MonoBehaviour {

    private AndroidJavaClass plugin;
    private AndroidJavaClass unityPlayer;
    private AndroidJavaClass gfAppController;
    private AndroidJavaObject activity;

    void Awake()
    {
		if(Application.systemLanguage == SystemLanguage.Japanese){
	        //Activityの取得
	        unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
	        activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
	
	        // GameFeatプラグインの初期化
	        plugin = new AndroidJavaClass("jp.basicinc.gamefeat.android.unity.GameFeatUnityPlugin");
	        plugin.CallStatic("activateGF", activity, false, true, true);
	        // Kept alive across scene loads so that Escape handling and resume activation work in
	        // every scene.
	        DontDestroyOnLoad(gameObject);
		}else{
			Destroy(gameObject);
		}
    }
    void OnApplicationPause(bool pauseStatus)
    {
        // Only a resume (pauseStatus false) activates the plugin again, and the activity is
        // fetched fresh first.
        if (pauseStatus == false)
        {
            //Activityの取得
	        unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
	        activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

            // GameFeatプラグインの初期化
            plugin = new AndroidJavaClass("jp.basicinc.gamefeat.android.unity.GameFeatUnityPlugin");
            plugin.CallStatic("activateGF", activity, false, true, true);
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Application.loadedLevel == 0)
            {
                loadExitPopupGF();
            }
            else
            {
                Application.LoadLevel(0);
            }
        }
    }

    //GameFeatを表示
    public static void loadGF()
    {
        // Static, so the more-games button can call it without holding this component.
        AndroidJavaObject _controller = new AndroidJavaObject("jp.basicinc.gamefeat.android.sdk.controller.GameFeatAppController");
        AndroidJavaClass _unity_player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject _activity = _unity_player.GetStatic<AndroidJavaObject>("currentActivity");
        _controller.Call("show", _activity);
    }

    //戻るボタンでPOPUP表示
    private void loadExitPopupGF()
    {
        AndroidJavaClass _plugin = new AndroidJavaClass("jp.basicinc.gamefeat.android.unity.GameFeatUnityPlugin");
        AndroidJavaClass _unity_player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject _activity = _unity_player.GetStatic<AndroidJavaObject>("currentActivity");
        _plugin.CallStatic("loadExitPopupAd", _activity, this.name);
    }

    //戻るボタンを押した時ポップアップが表示され、終了した際に呼ばれるメソッド
    private void didFinishGameFeatPopup(string msg)
    {
        // Ends the application, so the exit popup's finish is the point where the app closes.
        Application.Quit();
    }
 }
