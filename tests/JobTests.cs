/*
 * Checks the game end to end. Each fact drives the scene with the same command text that the
 * console program reads, passed to the inherited Run. It then inspects objects by name,
 * GameManager fields, saved PlayerPrefs, Social's reported values or the captured console output.
 * Timings count 60 frames a second, and Find sees only active objects, so a null result means a
 * screen is hidden or an object is gone.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// one test for each job of the game
public class JobTests : SceneTest
{
	[Fact]
	public void StartGameShowsTheGameWithCatcherSpawnersAndAFirstBallAfterTwoSeconds()
	{
		Run("click GameManager StartGame");
		Assert.NotNull(Find("InGame"));
		Assert.Null(Find("MainMenu"));
		Assert.NotNull(Find("Player(Clone)"));
		Assert.Equal(4, Count("spawner"));
		// The click runs one frame and wait 1.9 runs 114 more, so 115/60 ≈ 1.92 s passes, just
		// short of two seconds; wait 0.2 adds 12 frames, reaching about 2.12 s.
		Run("wait 1.9");
		Assert.Equal(0, Balls);
		Run("wait 0.2");
		Assert.Equal(1, Balls);

		// StartCoroutine runs the routine to its first yield at once, so the warning shows before
		// any frame runs; 0.75 s is 45 frames.
		gm.StartCoroutine(gm.FlashSideSprites("left"));
		Assert.NotNull(Find("LeftWarning"));
		Run("wait 0.75");
		Assert.Null(Find("LeftWarning"));
	}

	[Fact]
	public void TapTurnsTheCatcherAQuarterTurn()
	{
		Run("click GameManager StartGame", "tap");
		// Each tap moves z by a quarter turn, which Transform.Rotate keeps within 0 to 360: 0
		// becomes 270, then 180.
		Assert.Equal(270, Find("Player(Clone)").transform.eulerAngles.z);
		Run("tap");
		Assert.Equal(180, Find("Player(Clone)").transform.eulerAngles.z);
	}

	[Fact]
	public void BallsFlyToTheCentreSpinIfSetAndVanishAfterFiveSeconds()
	{
		GameObject ball = Place(gm.ball, "up");
		GameObject orb = Place(coinOrb, "up");
		Run("wait 1");
		Assert.Equal(4 - gm.ballspeed, ball.transform.position.y, 3);
		Assert.Equal(0, ball.transform.eulerAngles.z);
		Assert.True(orb.transform.eulerAngles.z > 0);
		// Together, wait 1 and wait 4.1 run 60 + 246 = 306 frames, 5.1 s after the balls were
		// placed.
		Run("wait 4.1");
		Assert.Equal(0, Balls);
	}

	[Fact]
	public void CatchingScoresSpeedsUpSpawnsPulsesAndAwardsOrbs()
	{
		StartAndCatch(0);
		Run("hit Catch");
		Assert.Equal(1, gm.Score);
		Assert.Equal(0.03f, gm.ballspeed, 4);
		Assert.Equal(1, Balls);
		// The score label is scaled to 1.1 on the catch frame and is back to 1 within 0.1 s, which
		// is six frames.
		Assert.Equal(1.1f, Find("Score").transform.localScale.x);
		Run("wait 0.1");
		Assert.Equal(1, Find("Score").transform.localScale.x);

		Place(coinOrb, "up");
		Run("hit Catch coinball");
		Assert.Equal(2, gm.CoinsEarned);
		Place(doubleOrb, "up");
		Run("hit Catch 2xball", "wait 4");
		Assert.Equal(0.6f, Find("DoubleScore").GetComponent<Image>().fillAmount, 1);
		Run("hit Catch");
		Assert.Equal(5, gm.Score);

		gm.Score = 13;
		Color before = Camera.main.backgroundColor;
		Run("hit Catch", "wait 0.5");
		Assert.Equal(1.1f, gm.menuaudioref.GetComponent<AudioSource>().pitch, 3);
		Assert.NotEqual(before, Camera.main.backgroundColor);
	}

	[Fact]
	public void TheSpawnZoneAddsABallFromAScoreOfTen()
	{
		StartAndCatch(0);
		gm.Score = 10;
		// The score is set straight to 10, so this one spawn-zone contact is enough to check that
		// a second ball is added.
		Run("hit SpawnZone");
		Assert.Equal(2, Balls);
	}

	[Fact]
	public void AMissEndsTheGameSavesCoinsAndBestAndClearsThePlayfield()
	{
		StartAndCatch(12);
		// The pitch is raised first so that the later check shows the game over putting it back to
		// 1.
		gm.menuaudioref.GetComponent<AudioSource>().pitch = 1.3f;
		Run("hit Fail");
		Assert.NotNull(Find("GameOver"));
		Assert.Equal(3, PlayerPrefs.GetInt("coins"));
		Assert.Equal("3 Coins", gm.mainmenucoinsui.GetComponent<Text>().text);
		Assert.Equal("3", TextOf("CoinsEarned"));
		Assert.Equal(12, PlayerPrefs.GetInt("bestscore"));
		Assert.Equal("12", TextOf("BestScore"));
		Assert.Equal("New Best", TextOf("BestLabel"));
		Assert.Null(Find("Player(Clone)"));
		Assert.Equal(0, Balls + Count("spawner"));
		Assert.Equal(1, gm.menuaudioref.GetComponent<AudioSource>().pitch);
		// Retry is not usable on the frame of the miss and becomes usable within 0.5 s, which is
		// 30 frames.
		Assert.False(Find("Retry").GetComponent<Button>().interactable);
		Run("wait 0.5");
		Assert.True(Find("Retry").GetComponent<Button>().interactable);
		Assert.True(Find("MainMenuButton").GetComponent<Button>().interactable);
	}

	[Fact]
	public void GameOverReportsAchievementsAndTheLeaderboard()
	{
		StartAndCatch(12);
		Run("hit Fail");
		// Social.reported keeps the last value sent for each id; at a score of 12, the 25-orb
		// achievement gets no report.
		Assert.Equal(100, Social.reported["achievement_orb_10"]);
		Assert.False(Social.reported.ContainsKey("achievement_orb_25"));
		Assert.Equal(12, Social.reported["leaderboard_best_score"]);
		Assert.Equal(2, Social.reported["achievement_plays_50"]);
	}

	[Fact]
	public void EverySecondReadyMissShowsARewardedAdUnlessAdsAreRemoved()
	{
		// The first miss with an ad ready shows no advert and leaves gamestate 2; the second shows
		// one, and the stub ad always reports Finished.
		var log = CaptureLog();
		StartAndCatch(0);
		Run("hit AdFail");
		Assert.Equal(2, gm.gamestate);
		Assert.DoesNotContain("Advert rewardedVideo", log.ToString());
		StartAndCatch(0);
		Run("hit AdFail");
		Assert.Contains("Advert rewardedVideo", log.ToString());
		Assert.Contains("The ad was successfully shown.", log.ToString());

		PlayerPrefs.SetInt("adsremoved", 1);
		// The log is emptied so that only the two runs with ads removed are checked.
		log.GetStringBuilder().Clear();
		for (int i = 0; i < 2; i++)
		{
			StartAndCatch(0);
			Run("hit AdFail");
		}
		Assert.DoesNotContain("Advert", log.ToString());
		Assert.Equal(2, gm.gamestate);
	}

	[Fact]
	public void LabelsFollowTheScoreBestScoreAndCoins()
	{
		StartAndCatch(4);
		Assert.Equal("4", TextOf("Score"));
		Run("hit Fail");
		Assert.Equal("4", TextOf("BestScore"));
		Run("click GameManager ShopEnable", "wait 0.1");
		Assert.Equal("1 Coins", TextOf("ShopCoins"));
	}

	[Fact]
	public void SoundToggleSwitchesBothSourcesAndIsRemembered()
	{
		Assert.Equal(0, Find("Audio").GetComponent<AudioSource>().volume);
		Assert.Equal("SoundOff", Find("SoundToggle").GetComponent<Image>().sprite.name);
		Run("click SoundToggle switchicon");
		Assert.Equal(1, Find("Audio").GetComponent<AudioSource>().volume);
		Assert.Equal(1, Find("MainMenuAudio").GetComponent<AudioSource>().volume);

		// NewRun keeps the PlayerPrefs file, so the new scene starts with sound on, and the next
		// click turns the menu music off.
		NewRun();
		Assert.Equal(1, Find("Audio").GetComponent<AudioSource>().volume);
		Assert.Equal("SoundOn", Find("SoundToggle").GetComponent<Image>().sprite.name);
		Run("click SoundToggle switchicon");
		Assert.Equal(0, Find("MainMenuAudio").GetComponent<AudioSource>().volume);
	}

	[Fact]
	public void BackgroundShiftsOnMenuCustomiseAndGameOverButNotInGame()
	{
		Color before = Camera.main.backgroundColor;
		// The colour is sampled 4.2 s into the customise screen and again 0.3 s later; in game it
		// must stay the same for 0.9 s.
		Run("click GameManager CustomiseEnable", "wait 4.2");
		Assert.NotEqual(before, Camera.main.backgroundColor);
		before = Camera.main.backgroundColor;
		Run("wait 0.3");
		Assert.NotEqual(before, Camera.main.backgroundColor);

		Run("click GameManager StartGame", "wait 4");
		before = Camera.main.backgroundColor;
		Run("wait 0.9");
		Assert.Equal(before, Camera.main.backgroundColor);
		Run("hit Fail", "wait 0.5");
		Assert.NotEqual(before, Camera.main.backgroundColor);
	}

	[Fact]
	public void ButtonsSwitchScreens()
	{
		Run("click GameManager CustomiseEnable", "wait 0.1");
		Assert.NotNull(Find("Customise"));
		Assert.NotNull(Find("TitleGraphics"));
		Assert.Null(Find("MainMenu"));
		Run("click GameManager ShopEnable", "wait 0.1");
		Assert.NotNull(Find("Shop"));
		Assert.Null(Find("Customise"));
		Run("click GameManager ReturnToMenu", "wait 0.1");
		Assert.NotNull(Find("MainMenu"));

		StartAndCatch(0);
		Run("hit Fail", "click GameManager retrybuttonpressed");
		Assert.NotNull(Find("InGame"));
		Assert.NotNull(Find("Player(Clone)"));
		// AdvertComplete after this miss leaves gamestate 1, while after mainmenubuttonpressed the
		// same call ends on the main menu.
		Run("wait 2.1", "hit Fail", "click GameManager AdvertComplete");
		Assert.Equal(1, gm.gamestate);
		Run("wait 2.1", "hit Fail", "click GameManager mainmenubuttonpressed", "click GameManager AdvertComplete");
		Assert.NotNull(Find("MainMenu"));
	}

	[Fact]
	public void RateAndPrivacyOpenTheirAddresses()
	{
		var log = CaptureLog();
		Run("click GameManager rategame", "click GameManager privacypolicy");
		Assert.Contains("OpenURL market://details?id=com.renvavio.catchgame", log.ToString());
		Assert.Contains("OpenURL https://unity3d.com/legal/privacy-policy", log.ToString());
	}

	[Fact]
	public void CustomiseBuysAndPicksCatchersAndRemembersThem()
	{
		PlayerPrefs.SetInt("coins", 120);
		PlayerPrefs.SetInt("bestscore", 40);
		// Coins 120 and best 40 are saved before NewRun so that the new scene reads them.
		NewRun();
		Run("click GameManager CustomiseEnable", "wait 0.1");
		// Six entries of 90 less 520 is 6 * 90 - 520 = 20.
		Assert.Equal(6 * 90 - 520, Find("Content").GetComponent<RectTransform>().sizeDelta.x);
		Run("click Customise ChangeCustomCharacter 1");
		Assert.Equal("Cost: 50 Coins", TextOf("Cost"));
		Run("click Customise PurchaseCatcher");
		Assert.Null(Find("PurchaseConfirm"));
		Assert.Equal("70 Coins", TextOf("CustomiseCoins"));
		Run("click Customise ChangeCustomCharacter 1");
		Assert.Equal(new Color(1, 0, 0, 255), gm.Player.GetComponent<SpriteRenderer>().color);
		Run("click Customise ChangeCustomCharacter 2");
		// Entry 2 costs 100, more than the 120 - 50 = 70 left, so the not-enough-coins alert
		// shows.
		Assert.NotNull(Find("NotEnoughCoins"));

		NewRun();
		Assert.Equal(new Color(1, 0, 0, 255), gm.Player.GetComponent<SpriteRenderer>().color);
		Assert.Equal(70, PlayerPrefs.GetInt("coins"));
		Run("click GameManager CustomiseEnable", "wait 0.1", "click Customise ChangeCustomCharacter 1");
		Assert.Null(Find("PurchaseConfirm"));
		// Child 1 of entry 1 is its Price text, which reads "Selected" once that catcher is bought
		// and picked.
		Assert.Equal("Selected", Find("Content").transform.GetChild(1).GetChild(1).GetComponent<Text>().text);
	}

	[Fact]
	public void PauseStopsTimeAndResumesAfterACountdownOnRealTime()
	{
		Run("click GameManager StartGame", "click Pause SetGamePaused");
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(Find("PauseAlert"));
		Run("wait 3");
		// With timeScale 0, each frame adds nothing to Time.time, so the first ball, due two
		// seconds into play, has not appeared after 3 s.
		Assert.Equal(0, Balls);
		Run("click Pause SetGameUnpaused");
		Assert.Null(Find("PauseAlert"));
		Assert.Equal("3", TextOf("PauseTimer"));
		// The countdown runs on real time: 1.05 s (63 frames) takes it from 3 to 2, and 2 s more
		// clears it and restores timeScale 1.
		Run("wait 1.05");
		Assert.Equal("2", TextOf("PauseTimer"));
		Run("wait 2");
		Assert.Equal("", TextOf("PauseTimer"));
		Assert.Equal(1, Time.timeScale);
	}
}
