/*
 * Runs one timed race. GameStart sets the static playing flag and records the start time. While
 * playing, Update turns elapsed time into milliseconds for the clock and ends the race once the
 * player's z passes GoalPos. Goal shows the results and ads, saves a new best under the preference
 * key "NO0", and posts the stored best to the ranking. Player and MyCamera read playing, so they
 * move only during a race.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {



    public int GoalPos;
	public static bool playing = false;
	public GameObject player;
	public float coinnum;
	int timer = 0;
	int bestTime;
	float Lagtime;
	
	public GameObject resultCanvas;
	public Text timeText;
    public Text resultText;



	AdMobManager banner;
	NendAdIcon icon;
	void Awake(){
		banner = GameObject.Find ("AdMobManager").GetComponent<AdMobManager> ();
		banner.hide ();
		if(Application.systemLanguage == SystemLanguage.Japanese){
			icon = GameObject.Find ("NendIcon").GetComponent<NendAdIcon> ();
			icon.Pause ();
			icon.Hide ();
		}
	}
	// Use this for initialization
	void Start () {
		coinnum = 0;
		timer = 0;
		bestTime = PlayerPrefs.GetInt ("NO"+0);
		timeText.text = "TIME " + TimeFormat (timer) + "\nBEST " + TimeFormat (bestTime);			
		playing = false;
	}
	
	// Update is called once per frame
	void Update () {
        if (playing) {
			// Each coin takes one second off the time. With 20.5 s since load, a start at 3 s and
			// 2 coins, the result is (20.5-3-2)*1000 = 15500 ms.
			timer = (int)((Time.timeSinceLevelLoad - Lagtime - coinnum)*1000);
			timeText.text = "TIME: " + TimeFormat (timer) + "\nBEST: " + TimeFormat (bestTime);			
			if(player.transform.position.z > GoalPos)
			{
				playing = false;
				Goal ();
			}
		}
	}

	void GameStart(){
		playing = true;
		Lagtime = Time.timeSinceLevelLoad;
	}
	void Goal(){
		resultCanvas.SetActive (true);
		timeText.enabled = false;
		banner.show ();
		if (Application.systemLanguage == SystemLanguage.Japanese){
			icon.Resume ();
			icon.Show ();

		}else{
			if(Random.value <0.3f)ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
		}
		// A stored 0 means there is no best yet, so the first finish always saves.
		if (timer < bestTime || bestTime == 0){
			PlayerPrefs.SetInt ("NO"+0, timer);
		}
		ScoreBoard.PostRanking(PlayerPrefs.GetInt ("NO"+0));
        resultText.text = "TIME: " + TimeFormat(timer) + "\nBEST: " + TimeFormat(PlayerPrefs.GetInt ("NO"+0));

	}
	
	public static string TimeFormat(int time)
	{
		// Splits milliseconds into minutes, seconds and hundredths, joined by full-width colons.
		// For example, 75500 becomes 75.5 s, shown as 01：15：50.
		float preformat = time/1000f;
		return string.Format("{0:00}：{1:00}：{2:00}"
									, Mathf.Floor(preformat / 60)
									, Mathf.Floor(preformat % 60)
									, Mathf.Floor((preformat % 1) * 100));
	}
}
