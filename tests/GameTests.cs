using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The jobs of shared/design.md, through the example's scenes. The engine's state is shared, so they
// all stay in this one class, each from a fresh start.
public class GameTests {
	static void Run (SystemLanguage language, params string[] commands) {
		Program.Begin (language);
		Do (commands);
	}
	static void Race (SystemLanguage language, params string[] commands) {
		// Play asks for level 1, the next frame loads it, and GameStart sent to the race camera
		// starts the clock.
		Run (language, "send Buttons Play", "wait 1", "send Camera GameStart");
		Do (commands);
	}
	static void Do (params string[] commands) {
		foreach (string command in commands) Program.Command (command);
	}
	/// <summary>
	/// Matches by substring, so a bare prefix such as "activateGF" counts every such call.
	/// </summary>
	static int Count (string part) { return Debug.records.FindAll (delegate (string r) { return r.Contains (part); }).Count; }
	static Player Car () { return GameObject.Find ("Car").GetComponent<Player> (); }
	static Text Text (string name) { return GameObject.Find (name).GetComponent<Text> (); }

	[Fact]
	public void StartActivatesAndKeepsGameFeatAndNendIconOnlyOnJapanese () {
		Run (SystemLanguage.Japanese, "send Buttons Play", "wait 1");
		Assert.Equal (1, Count ("activateGF(com.unity3d.player.UnityPlayer.currentActivity, False, True, True)"));
		Assert.NotNull (GameObject.Find ("GameFeat"));
		Assert.NotNull (GameObject.Find ("NendIcon"));
		// A second Run clears the records and the objects, so these counts cover the English title
		// only.
		Run (SystemLanguage.English);
		Assert.Equal (0, Count ("activateGF"));
		Assert.Null (GameObject.Find ("GameFeat"));
		Assert.Null (GameObject.Find ("NendIcon"));
	}

	[Fact]
	public void PlayLoadsTheRaceOnTheNextFrame () {
		Run (SystemLanguage.English, "send Buttons Play");
		Assert.Equal (0, Application.loadedLevel);
		Do ("wait 1");
		Assert.Equal (1, Application.loadedLevel);
		Assert.Null (GameObject.Find ("Buttons"));
		Assert.NotNull (GameObject.Find ("Car"));
	}

	[Fact]
	public void GameStartStartsTheClockThatTheHudShows () {
		Program.Begin (SystemLanguage.English);
		// Stored before Play, in milliseconds: 61000 is one minute and one second, shown as
		// 01：01：00.
		PlayerPrefs.SetInt ("NO0", 61000);
		Do ("send Buttons Play", "wait 1", "wait 32");
		// Before GameStart the clock reads zero, its labels lack the colon and the car has not
		// left z 384.
		Assert.Equal ("TIME 00：00：00\nBEST 01：01：00", Text ("HUD").text);
		Assert.Equal (384f, Car ().transform.position.z);
		Do ("send Camera GameStart", "wait 48");
		// 48 frames at 1/32 s are 1.5 s, shown as 00：01：50.
		Assert.Equal ("TIME: 00：01：50\nBEST: 01：01：00", Text ("HUD").text);
	}

	[Fact]
	public void TimeFormatShowsMinutesSecondsAndHundredths () {
		// 83456 ms is 1 min, 23 s and 45 hundredths; the last 6 ms are dropped.
		Assert.Equal ("01：23：45", GameManager.TimeFormat (83456));
	}

	[Fact]
	public void SpeedEasesUpToMaxspeedAndAHeldTouchSteersByItsHalf () {
		Race (SystemLanguage.English, "wait 32");
		Assert.Equal (9f, Car ().speed);
		Do ("wait 48");
		Assert.InRange (Car ().speed, 19.7f, 20.3f);
		Do ("left 1");
		// One frame of a new touch, in phase Began, leaves the car unturned; the Stationary frames
		// after it turn the car toward the touched half.
		Assert.True (Car ().transform.rotation == Quaternion.identity);
		Do ("left 10");
		Assert.True (Car ().transform.forward.x < 0);
		Do ("right 20");
		Assert.True (Car ().transform.forward.x > 0);
	}

	[Fact]
	public void CameraTurnsTowardTheCarAndFollowsBehindAndAboveIt () {
		Run (SystemLanguage.English, "send Buttons Play", "wait 32");
		Transform camera = GameObject.Find ("Camera").transform;
		// Before GameStart the camera rests 3 behind the car's z of 384 and at height 1.2, which
		// is 0.8 above the car's 0.4.
		Assert.True (camera.position == new Vector3 (269f, 1.2f, 381f));
		Do ("send Camera GameStart", "right 20", "wait 40");
		Transform car = Car ().transform;
		// The camera should end within 1 unit of the point 4 behind and 2 above the car, and 4.5
		// along its forward should land within 1 unit of the car.
		Assert.InRange (Square (car.position - car.forward * 4 + car.up * 2 - camera.position), 0f, 1f);
		Assert.InRange (Square (camera.position + camera.forward * 4.5f - car.position), 0f, 1f);
	}
	static float Square (Vector3 v) { return v.x * v.x + v.y * v.y + v.z * v.z; }

	[Fact]
	public void WheelsSpinOnlyWhileTheCarMovesForward () {
		Run (SystemLanguage.English, "send Buttons Play", "wait 10");
		Transform wheel = GameObject.Find ("WheelL").transform;
		Assert.True (wheel.rotation == Quaternion.identity);
		Do ("send Camera GameStart", "wait 10");
		Assert.True (wheel.rotation != Quaternion.identity);
	}

	[Fact]
	public void GoalShowsTheResultKeepsTheFasterBestAndPostsTheStoredOne () {
		// Three stored bests: none, one slower than the race, and 1 ms, which no race beats; the
		// race itself takes 3406 ms, shown as 00：03：40.
		foreach (int stored in new int[] { 0, 999999, 1 }) {
			Program.Begin (SystemLanguage.English);
			if (stored > 0) PlayerPrefs.SetInt ("NO0", stored);
			Do ("send Buttons Play", "wait 1", "send Camera GameStart", "wait 300");
			int best = stored == 1 ? 1 : 3406;
			Assert.Equal (best, PlayerPrefs.GetInt ("NO0"));
			Assert.Equal (1, Count ("sendScore([TimeAtackRacing01], [" + best + "])"));
			Assert.Equal ("TIME: 00：03：40\nBEST: " + GameManager.TimeFormat (best), Text ("ResultCanvas").text);
			Assert.False (Text ("HUD").enabled);
			Assert.Equal (1, Count ("AdMobManager.show()"));
		}
		Race (SystemLanguage.Japanese, "wait 300");
		Assert.Equal (1, Count ("NendAdIcon.Resume()"));
		Assert.Equal (1, Count ("NendAdIcon.Show()"));
	}

	[Fact]
	public void ACoinSpinsOnlyWhenSeenAndTheCarTakesItForASecondOff () {
		Run (SystemLanguage.English, "send Buttons Play", "wait 1");
		Transform camera = GameObject.Find ("Camera").transform;
		Transform coin = GameObject.Find ("Coin1").transform;
		// The coin has not turned on the frame the race loads: Host.Visibility runs after every
		// Update, so the coin is marked seen only at that frame's end.
		Assert.True (coin.rotation == Quaternion.identity);
		Do ("wait 1");
		Assert.True (coin.rotation != Quaternion.identity);
		// Turning the camera around puts the coin behind it; the next frame still turns the coin
		// before Visibility marks it unseen, so the rotation is read after that frame.
		camera.rotation = Quaternion.Euler (0, 180, 0);
		Do ("wait 1");
		Quaternion unseen = coin.rotation;
		Do ("wait 10");
		Assert.True (coin.rotation == unseen);
		camera.rotation = Quaternion.identity;
		Do ("send Camera GameStart", "wait 70");
		Assert.Equal (1, Count ("PlayClipAtPoint(coin, (269.00, 0.40, 400.00))"));
		Assert.Null (GameObject.Find ("Coin1"));
		// 70 frames are 2.1875 s; taking off the coin's second leaves 1.1875, shown as 00：01：18.
		Assert.Equal ("TIME: 00：01：18\nBEST: 00：00：00", Text ("HUD").text);
	}

	[Fact]
	public void PowerUpAddsPowupThatEasesBackAndGoes () {
		// The 99th frame after GameStart reaches the Pow at z 425 and adds powup 10 to about 20;
		// 32 frames later half of that extra has worn off.
		Race (SystemLanguage.English, "wait 98");
		Assert.InRange (Car ().speed, 19.7f, 20.3f);
		Do ("wait 1");
		Assert.InRange (Car ().speed, 29.7f, 30.3f);
		Assert.Equal (1, Count ("PlayClipAtPoint(pow"));
		Assert.Null (GameObject.Find ("Pow"));
		Do ("wait 32");
		Assert.InRange (Car ().speed, 24.7f, 25.3f);
	}

	[Fact]
	public void AWallHoldsTheCarAtMinusThreeWhileItStaysAndTheWheelsStop () {
		// Ten frames steering right bring the car toward the wall's x of 277, and 28 more let the
		// boxes meet.
		Race (SystemLanguage.English, "wait 110", "right 10", "wait 28");
		Assert.Equal (1, Count ("PlayClipAtPoint(wall"));
		Assert.Equal (-3f, Car ().speed);
		Quaternion wheel = GameObject.Find ("WheelL").transform.rotation;
		Do ("wait 4");
		Assert.Equal (-3f, Car ().speed);
		Assert.True (GameObject.Find ("WheelL").transform.rotation == wheel);
		// The four frames of further overlap send OnTriggerStay, not OnTriggerEnter, so the wall
		// sound is still counted once.
		Assert.Equal (1, Count ("PlayClipAtPoint(wall"));
	}

	[Fact]
	public void MoreGamesShowsGameFeatOnJapaneseAndChartboostOtherwise () {
		Run (SystemLanguage.Japanese, "send Buttons MoreGames");
		Assert.Equal (1, Count ("GameFeatAppController.show("));
		Assert.Equal (0, Count ("Chartboost"));
		Run (SystemLanguage.English, "send Buttons MoreGames");
		Assert.Equal (1, Count ("Chartboost.showMoreApps(Default)"));
		Assert.Equal (0, Count ("GameFeatAppController"));
	}

	[Fact]
	public void RankingShowsTheBoard () {
		Run (SystemLanguage.English, "send Buttons Ranking");
		Assert.Equal (1, Count ("GFRankingController.show(com.unity3d.player.UnityPlayer.currentActivity, TimeAtackRacing01)"));
	}

	[Fact]
	public void ResultShowsAnInterstitialAboutOneTimeInThreeOutsideJapanese () {
		// Host.Reset seeds the random source with 0, so the count is the same on every run; one in
		// three of 1000 would be about 333.
		Assert.InRange (Interstitials (SystemLanguage.English), 200, 400);
		Assert.Equal (0, Interstitials (SystemLanguage.Japanese));
	}
	static int Interstitials (SystemLanguage language) {
		Run (language, "send Buttons Play", "wait 1");
		GameObject result = GameObject.Find ("Camera").GetComponent<GameManager> ().resultCanvas;
		for (int i = 0; i < 1000; i++) {
			result.SetActive (true);
			result.SetActive (false);
		}
		return Count ("Chartboost.showInterstitial(Default)");
	}

	[Fact]
	public void EscapeReturnsToTheTitleWhereItOpensTheExitPopupWhoseCallbackQuits () {
		Race (SystemLanguage.Japanese);
		Input.keys.Add (KeyCode.Escape);
		// Escape stays held for three frames: the first leaves the race and the second loads the
		// title, where the key is no longer new to GetKeyDown, so no popup is asked for.
		Do ("wait 3");
		Input.keys.Clear ();
		Do ("wait 1");
		Assert.Equal (0, Application.loadedLevel);
		Assert.Equal (0, Count ("loadExitPopupAd"));
		Do ("key Escape");
		Assert.NotEqual (0, Count ("loadExitPopupAd(com.unity3d.player.UnityPlayer.currentActivity, GameFeat)"));
		Assert.Equal (0, Count ("Application.Quit()"));
		// The popup's callback arrives as a message to the GameFeat object, and only then does the
		// game quit.
		Do ("send GameFeat didFinishGameFeatPopup");
		Assert.Equal (1, Count ("Application.Quit()"));
		Run (SystemLanguage.English, "key Escape");
		Assert.Equal (0, Count ("loadExitPopupAd"));
	}

	[Fact]
	public void SuspendPausesTheNendIconAndResumeActivatesGameFeatAgain () {
		Run (SystemLanguage.Japanese, "pause");
		Assert.Equal (1, Count ("NendAdIcon.Pause()"));
		Assert.Equal (1, Count ("activateGF"));
		Do ("resume");
		Assert.Equal (1, Count ("NendAdIcon.Pause()"));
		Assert.Equal (2, Count ("activateGF"));
	}

	[Fact]
	public void CaptureKeysSaveScreenshotsAndDDeletesOnlyClearStage () {
		Program.Begin (SystemLanguage.English);
		PlayerPrefs.SetInt ("ClearStage", 1);
		PlayerPrefs.SetInt ("NO0", 5000);
		Do ("key S", "key L", "key D");
		Assert.Equal (1, Count ("CaptureScreenshot(captureS.png"));
		Assert.Equal (1, Count ("CaptureScreenshot(captureL.png, 2)"));
		Assert.Equal (0, PlayerPrefs.GetInt ("ClearStage"));
		Assert.Equal (5000, PlayerPrefs.GetInt ("NO0"));
	}
}
