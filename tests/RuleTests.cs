/*
 * Checks game rules by driving the scene through the SceneTest helpers. Each test starts a game
 * with StartAndCatch, then either runs command lines or calls GameManager methods directly. It
 * then checks ball counts, saved prefs, reported social values and label text. Prefs set before
 * NewRun are read by the rebuilt scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// the rules and branches that the jobs rest on
public class RuleTests : SceneTest
{
	[Fact]
	public void NoMoreThanTwoBallsAndTheSpawnZoneWaitsForTen()
	{
		StartAndCatch(0);
		// At score 9 the spawn zone adds no ball; two spawner loops reach the cap of two, and at
		// score 10 the count still stays two.
		gm.Score = 9;
		Run("hit SpawnZone");
		Assert.Equal(1, Balls);
		gm.GameSpawnerLoop();
		gm.GameSpawnerLoop();
		Assert.Equal(2, Balls);
		gm.Score = 10;
		Run("hit SpawnZone");
		Assert.Equal(2, Balls);
	}

	[Fact]
	public void AnExpiredBallOrAnUntaggedContactDoesNotEndTheGame()
	{
		StartAndCatch(0);
		Run("wait 5.1");
		Assert.Equal(0, Balls);
		EngineHost.Contact(Find("Fail"), Find("Spawner(Clone)"));
		EngineHost.Contact(Find("AdFail"), Find("Spawner(Clone)"));
		Run("wait 0.1");
		Assert.Equal(1, gm.gamestate);
	}

	[Fact]
	public void CoinsAddToTheSavedTotalAndALowerScoreKeepsTheBest()
	{
		// Set before NewRun so the rebuilt scene starts from these saved values.
		PlayerPrefs.SetInt("coins", 10);
		PlayerPrefs.SetInt("bestscore", 20);
		NewRun();
		StartAndCatch(3);
		Place(coinOrb, "up");
		Run("hit Catch coinball", "hit Fail");
		Assert.Equal(13, PlayerPrefs.GetInt("coins"));
		Assert.Equal(20, gm.bestscore);
		Assert.Equal("Best", TextOf("BestLabel"));
		Assert.False(Social.reported.ContainsKey("leaderboard_best_score"));

		// The second game leaves the saved coins at 13.
		Run("click GameManager retrybuttonpressed", "wait 2.1", "hit Fail");
		Assert.Equal(4, Social.reported["achievement_plays_50"]);
		Assert.Equal(13, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void DoubleScoreEndsAfterTenSecondsAndBallSpeedTopsOut()
	{
		StartAndCatch(0);
		gm.doublescore();
		Run("wait 9.9");
		Assert.Equal(2, gm.scoreMultiplier);
		Run("wait 0.2");
		Assert.Equal(1, gm.scoreMultiplier);
		Assert.Null(Find("DoubleScore"));

		// 3.2 is treated as the top speed, so one more increase leaves it unchanged.
		gm.ballspeed = 3.2f;
		gm.IncreaseBallSpeed();
		Assert.Equal(3.2f, gm.ballspeed);
	}

	[Fact]
	public void AnExactBalanceBuysAndAPatternIsUsedAsIs()
	{
		PlayerPrefs.SetInt("coins", 150);
		NewRun();
		// 150 coins buy pattern 3 exactly, leaving a balance of zero.
		Run("click GameManager CustomiseEnable", "wait 0.1", "click Customise ChangeCustomCharacter 3", "click Customise PurchaseCatcher");
		Assert.Equal(0, PlayerPrefs.GetInt("coins"));
		Run("click Customise ChangeCustomCharacter 3");
		Assert.Equal("Stripes", gm.Player.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(3, PlayerPrefs.GetInt("custom"));
		Run("click Customise ChangeCustomCharacter 0");
		Assert.Equal("Catcher", gm.Player.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Null(Find("NotEnoughCoins"));
	}
}
