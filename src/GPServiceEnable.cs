/*
 * Reports achievement unlocks, play-count progress and the best score to Unity's Social API. Each
 * orb, coin-orb and double-orb method reports one fixed achievement ID as fully complete. Each
 * play-count method adds one to its own counter in PlayerPrefs and reports that count as a
 * percentage of the method's total. The leaderboard method looks up the GameManager object at call
 * time and reads its best score. The methods share no fields, so they can be called in any order.
 */
using UnityEngine;
using System;

/// <summary>
/// Reports the game's achievements and best score to the achievements service; every method is
/// a message that the game manager sends at game over.
/// </summary>
[Serializable]
public class GPServiceEnable : MonoBehaviour {

	// achievements unlocked outright
	public void AchievementOrb10(){
		// Social.ReportProgress takes progress as a percentage, so 100.0 marks the achievement as
		// complete. The empty callback discards whether the report succeeded.
		Social.ReportProgress("achievement_orb_10", 100.0, (bool success) => {});
	}
	public void AchievementOrb25(){
		Social.ReportProgress("achievement_orb_25", 100.0, (bool success) => {});
	}
	public void AchievementOrb50(){
		Social.ReportProgress("achievement_orb_50", 100.0, (bool success) => {});
	}
	public void AchievementOrb100(){
		Social.ReportProgress("achievement_orb_100", 100.0, (bool success) => {});
	}
	public void AchievementOrb250(){
		Social.ReportProgress("achievement_orb_250", 100.0, (bool success) => {});
	}
	public void AchievementOrb500(){
		Social.ReportProgress("achievement_orb_500", 100.0, (bool success) => {});
	}
	public void AchievementOrb1000(){
		Social.ReportProgress("achievement_orb_1000", 100.0, (bool success) => {});
	}
	public void AchievementOrb2000(){
		Social.ReportProgress("achievement_orb_2000", 100.0, (bool success) => {});
	}
	public void AchievementCoinOrb10(){
		Social.ReportProgress("achievement_coin_orb_10", 100.0, (bool success) => {});
	}
	public void AchievementCoinOrb25(){
		Social.ReportProgress("achievement_coin_orb_25", 100.0, (bool success) => {});
	}
	public void AchievementCoinOrb50(){
		Social.ReportProgress("achievement_coin_orb_50", 100.0, (bool success) => {});
	}
	public void AchievementCoinOrb100(){
		Social.ReportProgress("achievement_coin_orb_100", 100.0, (bool success) => {});
	}
	public void AchievementCoinOrb150(){
		Social.ReportProgress("achievement_coin_orb_150", 100.0, (bool success) => {});
	}
	public void Achievement2XOrb10(){
		Social.ReportProgress("achievement_double_orb_10", 100.0, (bool success) => {});
	}
	public void Achievement2XOrb25(){
		Social.ReportProgress("achievement_double_orb_25", 100.0, (bool success) => {});
	}
	public void Achievement2XOrb50(){
		Social.ReportProgress("achievement_double_orb_50", 100.0, (bool success) => {});
	}
	public void Achievement2XOrb100(){
		Social.ReportProgress("achievement_double_orb_100", 100.0, (bool success) => {});
	}
	public void Achievement2XOrb150(){
		Social.ReportProgress("achievement_double_orb_150", 100.0, (bool success) => {});
	}

	// play count achievements - each keeps its own count of games, and reports it as a percentage of its total
	public void AchievementPlays50(){
		// PlayerPrefs.GetInt returns 0 for a key that was never set, so the first game stores 1.
		// The PlayerPrefs key is the same string as the achievement ID, and each play method keeps
		// its own separate counter.
		int plays = PlayerPrefs.GetInt("achievement_plays_50") + 1;
		PlayerPrefs.SetInt("achievement_plays_50", plays);
		// Multiplying by 100.0 first makes the division floating-point, so small counts are not
		// truncated to zero. For example, the 25th game gives 25 * 100.0 / 50 = 50.0 percent.
		Social.ReportProgress("achievement_plays_50", plays * 100.0 / 50, (bool success) => {});
	}
	public void AchievementPlays100(){
		int plays = PlayerPrefs.GetInt("achievement_plays_100") + 1;
		PlayerPrefs.SetInt("achievement_plays_100", plays);
		Social.ReportProgress("achievement_plays_100", plays * 100.0 / 100, (bool success) => {});
	}
	public void AchievementPlays150(){
		int plays = PlayerPrefs.GetInt("achievement_plays_150") + 1;
		PlayerPrefs.SetInt("achievement_plays_150", plays);
		// With a total of 150, the third game reports 300.0 / 150 = 2.0 percent.
		Social.ReportProgress("achievement_plays_150", plays * 100.0 / 150, (bool success) => {});
	}
	public void AchievementPlays250(){
		int plays = PlayerPrefs.GetInt("achievement_plays_250") + 1;
		PlayerPrefs.SetInt("achievement_plays_250", plays);
		Social.ReportProgress("achievement_plays_250", plays * 100.0 / 250, (bool success) => {});
	}
	public void AchievementPlays500(){
		int plays = PlayerPrefs.GetInt("achievement_plays_500") + 1;
		PlayerPrefs.SetInt("achievement_plays_500", plays);
		Social.ReportProgress("achievement_plays_500", plays * 100.0 / 500, (bool success) => {});
	}
	public void AchievementPlays1000(){
		int plays = PlayerPrefs.GetInt("achievement_plays_1000") + 1;
		PlayerPrefs.SetInt("achievement_plays_1000", plays);
		Social.ReportProgress("achievement_plays_1000", plays * 100.0 / 1000, (bool success) => {});
	}

	public void OnAddScoreToLeaderBoard(){ // sends the best score to the leaderboard
		// A scene object named "GameManager" that carries a GameManager component must exist.
		// Otherwise the lookup yields null and the next line dereferences it.
		GameManager gamemanagerref = GameObject.Find("GameManager").GetComponent(typeof(GameManager)) as GameManager;
		// This reports the stored bestscore under the "leaderboard_best_score" ID, not the score
		// of the current game.
		Social.ReportScore(gamemanagerref.bestscore, "leaderboard_best_score", (bool success) => {});
	}
}
