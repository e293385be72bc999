/*
 * Drives the game's scenes through Program, which opens a build scene by index and runs command
 * lines, then checks panel states, UI texts, the progress kept by GameData and PlayerPrefs, and
 * console output caught by Output. Game services and links are checked through the lines they
 * print, not through real platform calls. The constructor resets the shared static state so that
 * each test starts from default progress.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game's scripts share static state (PlayerPrefs, mInstance): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	public GameTests()
	{
		// PlayerPrefs is static and shared by every test, so clearing it gives each test fresh
		// progress, with zero coins and only the first level and hero.
		PlayerPrefs.DeleteAll();
		// PauseGame sets timeScale to 0, so a test that ends paused would otherwise freeze game
		// time in the next test.
		Time.timeScale = 1;
	}

	static GameObject Get(string name) => Program.Find(name);
	static string TextOf(string name) => Get(name).GetComponent<Text>().text;
	static void Run(params string[] lines) => lines.ToList().ForEach(Program.Run);

	/// <summary>
	/// Console.Out is restored in finally, so a failing action cannot leave later tests writing
	/// into a discarded buffer.
	/// </summary>
	static string Output(Action action)
	{
		var output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try { action(); } finally { Console.SetOut(console); }
		return output.ToString();
	}

	[Fact]
	public void MenuOpensTheAskedPanelsAndResetsTheTarget()
	{
		// TargetGUI selects the panel the menu opens with. The menu then resets it to "Index",
		// which is why the second Open shows the index panel.
		PlayerPrefs.SetString("TargetGUI", "Levels");
		PlayerPrefs.SetString("GameAudio", "OFF");
		Program.Open(0);
		Assert.True(Get("LevelsGUI").activeSelf && Get("CoinsGUI").activeSelf);
		Assert.False(Get("IndexGUI").activeSelf || Get("HomeGUI").activeSelf);
		Assert.Equal("Index", PlayerPrefs.GetString("TargetGUI"));
		Assert.Equal("sound off", Get("Sound").GetComponent<RawImage>().texture.name);
		Program.Open(0);
		Assert.True(Get("IndexGUI").activeSelf);
		Assert.False(Get("LevelsGUI").activeSelf);
	}

	[Fact]
	public void SoundIsSwitchedAndKeptInTheFight()
	{
		Program.Open(0);
		Run("OnAudioSelect");
		Assert.Equal("OFF", PlayerPrefs.GetString("GameAudio"));
		Assert.Equal("sound off", Get("Sound").GetComponent<RawImage>().texture.name);
		// Cleared first so that the assertion proves opening scene 1 applied the saved OFF
		// setting.
		AudioListener.pause = false;
		Program.Open(1);
		Assert.True(AudioListener.pause);
	}

	[Fact]
	public void StoreLinksOpenAndQuitEnds()
	{
		int quits = 0;
		// Counts each quit, so one OnQuit in the menu and one in the fight give 2.
		Application.quitting += () => quits++;
		Program.Open(0);
		Assert.Contains("Open https://play.google.com/store/apps/developer?id=", Output(() => Run("MoreGames", "OnQuit")));
		Program.Open(1);
		Assert.Contains("Open https://play.google.com/store/apps/details?id=com.example.herofight", Output(() => Run("RateGame", "OnQuit")));
		Assert.Equal(2, quits);
	}

	[Fact]
	public void LeaderboardsAndAchievementsScreensOpen()
	{
		Program.Open(0);
		Assert.Contains("Leaderboards screen", Output(() => Run("OnLeaderboardsShow")));
		Assert.Contains("Achievements screen", Output(() => Run("OnAchievementsShow")));
	}

	[Fact]
	public void OnlyUnlockedLevelsCanBeSelected()
	{
		Program.Open(0);
		Assert.True(Get("Level 1").GetComponent<Button>().interactable);
		Assert.False(Get("Level 4").GetComponent<Button>().interactable);
		Assert.Equal("grey", Get("Level 4").GetComponent<RawImage>().material.name);
		Assert.True(Get("Level 4").transform.Find("Lock").gameObject.activeSelf);
		// Index 3 is still locked, so the selection is ignored. Once SetCurrentLevelStatus(3)
		// marks it, the same selection makes 3 the current level.
		Run("OnLevelSelect 3");
		Assert.Equal(0, GameData.GetCurrentLevel());
		GameData.SetCurrentLevelStatus(3);
		Run("OnLevelSelect 3");
		Assert.Equal(3, GameData.GetCurrentLevel());
	}

	[Fact]
	public void HeroIsBoughtWithCoinsAndTakenToTheFight()
	{
		Program.Open(0);
		Run("show PlayersGUI", "NextCharacter");
		Assert.True(Get("Night Hawk").activeSelf && Get("Buy").activeSelf);
		Assert.Equal("1000", TextOf("Price"));
		// With 0 coins the 1000 price can't be paid, so the shop opens and the hero stays unowned.
		// With 1500 coins the purchase leaves 1500 - 1000 = 500.
		Run("OnPurchasePlayer");
		Assert.True(Get("ShopGUI").activeSelf);
		Assert.Equal(0, GameData.GetCurrentPlayerStatus(1));
		PlayerPrefs.SetInt("TotalCoins", 1500);
		Run("OnPurchasePlayer");
		Assert.Equal(500, GameData.GetTotalCoins());
		Assert.True(Get("Next").activeSelf && !Get("Buy").activeSelf);
		Run("OnNextPressed");
		Assert.Equal("Night Hawk", TextOf("Player Name"));
	}

	[Fact]
	public void HeroBrowsingWrapsAroundBothWays()
	{
		Program.Open(0);
		// From the first hero, Previous wraps to the last, Omega, and Next from there wraps back
		// to the first, Captain Bolt.
		Run("PreviousCharacter");
		Assert.True(Get("Omega").activeSelf);
		Run("NextCharacter");
		Assert.True(Get("Captain Bolt").activeSelf);
		Assert.False(Get("Omega").activeSelf);
	}

	[Fact]
	public void FightIsSetUpForTheLevelAndHero()
	{
		GameData.SetCurrentLevel(2);
		GameData.SetCurrentPlayer(3);
		Program.Open(1);
		// Level 2 and hero 3 are set before the scene opens, so the fight reads them while it is
		// built.
		Assert.Equal(2000, LevelManager.mInstance.mLevelReward);
		Assert.Equal(6, Get("Robot MK-1(Clone)").transform.position.x);
		Assert.Equal(9, Get("Robot MK-2(Clone)").transform.position.x);
		Assert.Equal("Robot MK-2", TextOf("Enemy Name"));
		Assert.Equal("Robot MK-2", Get("Enemy Avatar").GetComponent<Image>().sprite.name);
		Assert.Equal("Frost", TextOf("Player Name"));
		Assert.Equal("Frost", Get("Player Avatar").GetComponent<Image>().sprite.name);
		Assert.Equal(-6, Get("Main Camera").transform.position.x);
		Assert.Single(Get("RandomArena").GetComponent<RandomArena>().mArenas, a => a.activeSelf);
	}

	[Fact]
	public void TimerCountsGameTimeAsMinutesAndSeconds()
	{
		Program.Open(1);
		Run("wait 32");
		// Game time is shown as mm:ss. PauseGame stops it, so a further wait leaves "00:02", and
		// SetTimer(75) shows 75 = 1*60 + 15 as "01:15".
		Assert.Equal("00:02", TextOf("Timer"));
		Run("PauseGame", "wait 32");
		Assert.Equal("00:02", TextOf("Timer"));
		TimerController.mInstance.SetTimer(75);
		Assert.Equal("01:15", TextOf("Timer"));
	}

	[Fact]
	public void FightLinksPauseAndLeave()
	{
		Program.Open(1);
		Run("PauseGame");
		Assert.True(Get("PauseGUI").activeSelf);
		// Home has to put timeScale back to 1, or the menu it opens would stay frozen.
		Assert.Equal(0, Time.timeScale);
		Run("ResumeGame");
		Assert.False(Get("PauseGUI").activeSelf);
		LevelManager fight = LevelManager.mInstance;
		Run("Rematch");
		// Rematch reloads the fight scene, so a new LevelManager replaces the old one.
		Assert.NotSame(fight, LevelManager.mInstance);
		Run("PauseGame", "Home");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Get("HomeGUI").activeSelf);
		Program.Open(1);
		Run("LevelSelection");
		Assert.True(Get("LevelsGUI").activeSelf);
	}

	[Fact]
	public void WinPaysRewardsAndUnlocksTheNextLevel()
	{
		Program.Open(1);
		Run("show You Win GUI");
		var results = Get("You Win GUI").GetComponent<CalculateResults>();
		Assert.Equal(TextOf("Timer"), results.TimerText.text);
		// A level 1 win with a short time and full health pays 1000 + 500 + 500 = 2000 coins and
		// marks level 1 complete.
		Assert.Equal(new[] { "1000", "500", "500" }, new[] { results.FightReward.text, results.TimerReward.text, results.PerfectReward.text });
		Assert.Equal(2000, GameData.GetTotalCoins());
		Assert.Equal(1, GameData.GetCurrentLevelStatus(1));
		Assert.Equal(1, GameData.GetCareerWins());
	}

	[Theory]
	[InlineData(29, 100, "500", "500")]
	[InlineData(30, 100, "100", "500")]
	[InlineData(60, 99, "0", "0")]
	public void TimeAndPerfectRewardBands(float seconds, float hp, string timeReward, string perfectReward)
	{
		Program.Open(1);
		// Stopping the timer keeps the frames run before the results from changing the seconds set
		// next.
		TimerController.mInstance.canRunTimer = false;
		TimerController.mInstance.mRawSeconds = seconds;
		PlayerController.mInstance.mCurrentPlayer.GetComponent<HealthSystem>().CurrentHp = hp;
		Run("show You Win GUI");
		var results = Get("You Win GUI").GetComponent<CalculateResults>();
		Assert.Equal(timeReward, results.TimerReward.text);
		Assert.Equal(perfectReward, results.PerfectReward.text);
		// The rows give 29 s → 500 and 30 s → 100 for time, 60 s → 0 for time, 100 hp → 500 and 99
		// hp → 0 for the perfect bonus, always on top of the 1000 fight reward.
		Assert.Equal(1000 + int.Parse(timeReward) + int.Parse(perfectReward), GameData.GetTotalCoins());
	}

	[Fact]
	public void LossPaysNothingAndCountsACareerLoss()
	{
		Program.Open(1);
		// Output is captured while the lose screen opens, because the loss is reported to the
		// career losses leaderboard at that moment.
		string reports = Output(() => Run("show You Lose GUI"));
		var results = Get("You Lose GUI").GetComponent<CalculateResults>();
		Assert.Equal(new[] { "0", "0", "0" }, new[] { results.FightReward.text, results.TimerReward.text, results.PerfectReward.text });
		Assert.Equal(0, GameData.GetTotalCoins());
		Assert.Equal(0, GameData.GetCurrentLevelStatus(1));
		Assert.Equal(1, GameData.GetCareerLosses());
		Assert.Contains("Leaderboard leaderboard_career_losses: 1", reports);
	}

	[Fact]
	public void ProgressIsSentToGameServices()
	{
		// Opening the menu reports 1 hero owned, since the first hero is owned from the start.
		Assert.Contains("Leaderboard leaderboard_superheroes_owned: 1", Output(() => Program.Open(0)));
		Program.Open(1);
		string reports = Output(() => Run("show You Win GUI"));
		Assert.Contains("Leaderboard leaderboard_career_wins: 1", reports);
		Assert.Contains("Achievement achievement_this_is_fantastic: 100%", reports);
	}

	// Each achievement reported, after the count of unlocked levels or heroes that reports it.
	static string Achieved(int count, Action<int> unlock) =>
		string.Concat(Enumerable.Range(1, count - 1).SelectMany(i =>
			Regex.Matches(Output(() => unlock(i)), @"Achievement achievement_(\w+)").Select(m => (i + 1) + m.Groups[1].Value + " ")));

	[Fact]
	public void AchievementThresholds()
	{
		Program.Open(0);
		// Marking levels 1 to 19 one at a time gives unlocked counts 2 to 20, and each reported
		// achievement is tagged with the count at which it fired.
		Assert.Equal("2this_is_fantastic 5cant_hurt_me_bub 10im_always_angry 15puny_god 20cleaning_up_the_streets ", Achieved(20, GameData.SetCurrentLevelStatus));
		// living_legend fires at hero count 10 here because all 20 levels were already unlocked.
		Assert.Equal("2part_time_hero 5hero_for_hire 8super_hero 10avengers_assembled 10living_legend ", Achieved(10, GameData.SetCurrentPlayerStatus));
		// Progress is cleared so that the heroes can be unlocked first and the levels second.
		PlayerPrefs.DeleteAll();
		Program.Open(0);
		Achieved(10, GameData.SetCurrentPlayerStatus);
		// With all heroes owned first, living_legend now fires at level count 20, so it needs both
		// sets complete.
		Assert.EndsWith("20cleaning_up_the_streets 20living_legend ", Achieved(20, GameData.SetCurrentLevelStatus));
	}

	[Fact]
	public void CoinDisplayFollowsCoins()
	{
		PlayerPrefs.SetString("TargetGUI", "Home");
		PlayerPrefs.SetInt("TotalCoins", 1500);
		Program.Open(0);
		Assert.Equal("1500", TextOf("Coins"));
		Run("NextCharacter", "OnPurchasePlayer");
		// The coin text follows TotalCoins: 1500 minus the 1000 price leaves 500.
		Assert.Equal("500", TextOf("Coins"));
	}

	[Fact]
	public void InterstitialShowsAndIsRequestedAgain()
	{
		Assert.Contains("HandleInterstitialLoaded", Output(() => Program.Open(0)));
		// One showing prints Opened, then Closed, then a new Loaded, in that order, so the next ad
		// is requested after the last one closes.
		Assert.Matches("Opened(.|\n)*Closed(.|\n)*Loaded", Output(() => Run("ShowInterstitial")));
	}

	[Fact]
	public void InterstitialIsHeldBackByNoAdsAndByCanShowAD()
	{
		Program.Open(0);
		PlayerPrefs.SetString("NoAds", "true");
		// NoAds set to "true" blocks the ad, and so does canShowAD set to false even with NoAds
		// "false".
		Assert.DoesNotContain("Opened", Output(() => Run("ShowInterstitial")));
		PlayerPrefs.SetString("NoAds", "false");
		AdmobManager.mInstance.canShowAD = false;
		Assert.DoesNotContain("Opened", Output(() => Run("ShowInterstitial")));
	}

	[Fact]
	public void InHouseAdOpensItsLink()
	{
		Program.Open(0);
		var ad = Get("Ad").GetComponent<AdvertisementController>();
		// The shown title's index in mAdvstring picks the matching texture and link.
		int shown = Array.IndexOf(ad.mAdvstring, ad.mAdvTitle.text);
		Assert.Same(ad.mAdvTextures[shown], ad.mAdvRawImage.texture);
		Assert.Contains("Open " + ad.mAdvLinks[shown], Output(() => Run("OnLinkClick")));
	}

	[Fact]
	public void TestModeUnlocksAllHeroesAndLevels()
	{
		Program.Open(0);
		Run("NextCharacter");
		new GameObject("TestMode").AddComponent<TestMode>();
		// One frame after the TestMode object is added, every hero and level is unlocked, so the
		// browsed hero is owned and level 20 can be selected.
		Run("wait 1");
		Assert.True(Get("Next").activeSelf && !Get("Buy").activeSelf);
		Assert.True(Get("Level 20").GetComponent<Button>().interactable);
		Assert.Equal(10, GameData.GetTotalUnlockedRobots());
	}
}
