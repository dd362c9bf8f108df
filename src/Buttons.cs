/*
 * Menu button handlers. Play loads scene 1, MoreGames opens GameFeat on Japanese systems and
 * Chartboost's more-apps page elsewhere, and Ranking shows the board.
 */
using UnityEngine;

public class Buttons : MonoBehaviour {
	void Play (){
		Application.LoadLevel (1);
	}
	void MoreGames(){
		if(Application.systemLanguage == SystemLanguage.Japanese){
			GameFeat.loadGF();
		}else{
		ChartboostSDK.Chartboost.showMoreApps(ChartboostSDK.CBLocation.Default);
		}
	}
	void Ranking(){
		ScoreBoard.ShowRanking ();
	}
}
