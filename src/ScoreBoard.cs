/*
 * Static bridge to the GameFeat ranking controller on Android. PostRanking sends a score and
 * ShowRanking opens the board, both for the board id "TimeAtackRacing01" and the current activity.
 * The component itself only keeps its object across scene loads.
 */
using UnityEngine;

public class ScoreBoard: MonoBehaviour
{
	// Use this for initialization	
	void Start ()
	{
		DontDestroyOnLoad (gameObject);
	}

	public static void PostRanking(int score)
	{
		AndroidJavaClass plugin = new AndroidJavaClass("jp.basicinc.gamefeat.ranking.android.sdk.controller.GFRankingController");
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject instance = plugin.CallStatic<AndroidJavaObject>("getIncetance", activity);
		// Board ids and scores go as parallel string arrays, and the int score is turned into text
		// by concatenation.
		instance.Call("sendScore", new string[] { "TimeAtackRacing01" }, new string[] { "" + score });
	}
	public static void ShowRanking()
    	{
		AndroidJavaClass plugin = new AndroidJavaClass("jp.basicinc.gamefeat.ranking.android.sdk.controller.GFRankingController");
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");		
        	plugin.CallStatic("show", activity , "TimeAtackRacing01");
    	}	
}
