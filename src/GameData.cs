/*
 * Keeps game progress in PlayerPrefs: coin total, the selected level and player, unlock flags for
 * 20 levels and 10 robots, and career win and loss counters. Unlock setters store a flag of 1,
 * recount every flag by reading it back, and report achievements through GameServicesManager when
 * the count reaches a threshold. Career setters increment a counter and then post the new total to
 * a leaderboard. The static Total fields are overwritten by each count and hold only its last
 * result. The unlock and career setters use GameServicesManager.mInstance without a check, so it
 * must exist before they run.
 */
using UnityEngine;

public class GameData : MonoBehaviour {
	
	public static int TotalLevelsUnlocked, TotalRobotsUnlocked, TotalCareerWins, TotalCareerLosses;

	public static void SetTotalCoins(int mCoins)
	{
		PlayerPrefs.SetInt ("TotalCoins", mCoins);
		// The check lets coins be saved in scenes that have no currency display.
		if (GameCurrency.mInstance) {
			GameCurrency.mInstance.UpdateCurrency ();
		}
	}

	public static int GetTotalCoins()
	{
		return PlayerPrefs.GetInt ("TotalCoins", 0);
	}

	public static void SetCurrentLevel(int tempLevel)
	{
		PlayerPrefs.SetInt ("CurrentLevel", tempLevel);
	}

	public static int GetCurrentLevel()
	{
		return PlayerPrefs.GetInt ("CurrentLevel", 0);
	}

	public static void SetCurrentLevelStatus(int targetLevelStatus)
	{
		// Setting an index that is already set leaves the count unchanged, so if the count sits on
		// a threshold, that achievement is reported again.
		PlayerPrefs.SetInt ("CurrentLevelStatus_" + targetLevelStatus, 1);

		// The else-if chain reports at most one tier per call, at counts 2, 5, 10, 15 and 20; for
		// example, unlocking the fifth level reports only the tier for 5.
		if (GetTotalUnlockedLevels () == 2) {
			GameServicesManager.mInstance.OnReportProgressToAchievements (GameServicesManager.mInstance.Achievement_ThisIsFantastic, 100);
		} else if (GetTotalUnlockedLevels () == 5) {
			GameServicesManager.mInstance.OnReportProgressToAchievements (GameServicesManager.mInstance.Achievement_CantHurtMeBub, 100);
		} else if (GetTotalUnlockedLevels () == 10) {
			GameServicesManager.mInstance.OnReportProgressToAchievements (GameServicesManager.mInstance.Achievement_ImAlwaysAngry, 100);
		} else if (GetTotalUnlockedLevels () == 15) {
			GameServicesManager.mInstance.OnReportProgressToAchievements (GameServicesManager.mInstance.Achievement_PunyGod, 100);
		} else if (GetTotalUnlockedLevels () == 20) {
			GameServicesManager.mInstance.OnReportProgressToAchievements (GameServicesManager.mInstance.Achievement_CleaningUpTheStreets, 100);
		}

		// The same check runs after robot unlocks, so this achievement fires on whichever unlock
		// completes 20 levels and 10 robots.
		if ((GetTotalUnlockedLevels () == 20) && (GetTotalUnlockedRobots () == 10)) {
			GameServicesManager.mInstance.OnReportProgressToAchievements (GameServicesManager.mInstance.Achievement_LivingLegend, 100);
		}
	}

	public static int GetCurrentLevelStatus(int tempLevelStatus)
	{
		return PlayerPrefs.GetInt ("CurrentLevelStatus_" + tempLevelStatus, 0);
	}

	public static int GetTotalUnlockedLevels()
	{
		TotalLevelsUnlocked = 0;

		// Only indices 0 to 19 are counted; flags stored under other indices are saved but never
		// counted.
		for (int i = 0; i < 20; i++) {
			if (GetCurrentLevelStatus (i) == 1) {
				TotalLevelsUnlocked++;
			}
		}
		return TotalLevelsUnlocked;
	}

	public static void SetCurrentPlayer(int tempPlayer)
	{
		PlayerPrefs.SetInt ("CurrentPlayer", tempPlayer);
	}

	public static int GetCurrentPlayer()
	{
		return PlayerPrefs.GetInt ("CurrentPlayer", 0);
	}

	public static void SetCurrentPlayerStatus(int targetPlayerStatus)
	{
		PlayerPrefs.SetInt ("CurrentPlayerStatus_" + targetPlayerStatus, 1);

		// The leaderboard gets the robot count after the new flag has been written.
		GameServicesManager.mInstance.OnAddScoreToLeaderBoard (GameServicesManager.mInstance.Leaderboard_SuperheroesOwned, GetTotalUnlockedRobots ());

		if (GetTotalUnlockedRobots () == 2) {
			GameServicesManager.mInstance.OnReportProgressToAchievements (GameServicesManager.mInstance.Achievement_PartTimeHero, 100);
		} else if (GetTotalUnlockedRobots () == 5) {
			GameServicesManager.mInstance.OnReportProgressToAchievements (GameServicesManager.mInstance.Achievement_HeroForHire, 100);
		} else if (GetTotalUnlockedRobots () == 8) {
			GameServicesManager.mInstance.OnReportProgressToAchievements (GameServicesManager.mInstance.Achievement_SuperHero, 100);
		} else if (GetTotalUnlockedRobots () == 10) {
			GameServicesManager.mInstance.OnReportProgressToAchievements (GameServicesManager.mInstance.Achievement_AvengersAssembled, 100);
		}

		if ((GetTotalUnlockedLevels () == 20) && (GetTotalUnlockedRobots () == 10)) {
			GameServicesManager.mInstance.OnReportProgressToAchievements (GameServicesManager.mInstance.Achievement_LivingLegend, 100);
		}
	}

	public static int GetCurrentPlayerStatus(int tempPlayerStatus)
	{
		return PlayerPrefs.GetInt ("CurrentPlayerStatus_" + tempPlayerStatus, 0);
	}

	public static int GetTotalUnlockedRobots()
	{
		TotalRobotsUnlocked = 0;


		// Only indices 0 to 9 are counted; for example, SetCurrentPlayerStatus(11) stores a flag
		// that never adds to the total.
		for (int i = 0; i < 10; i++) {
			if (GetCurrentPlayerStatus (i) == 1) {
				TotalRobotsUnlocked++;
			}
		}
		return TotalRobotsUnlocked;
	}

	public static void SetCareerWins()
	{
		// Read, add one, then write: a stored 4 becomes 5, and the next line reads back 5 to post.
		PlayerPrefs.SetInt ("CareerWins", GetCareerWins()+1);
		GameServicesManager.mInstance.OnAddScoreToLeaderBoard (GameServicesManager.mInstance.Leaderboard_CareerWins, GetCareerWins());
	}

	public static int GetCareerWins()
	{
		return PlayerPrefs.GetInt ("CareerWins", 0);
	}

	public static void SetCareerLosses()
	{
		PlayerPrefs.SetInt ("CareerLosses", GetCareerLosses()+1);
		GameServicesManager.mInstance.OnAddScoreToLeaderBoard (GameServicesManager.mInstance.Leaderboard_CareerLosses, GetCareerLosses());
	}

	public static int GetCareerLosses()
	{
		return PlayerPrefs.GetInt ("CareerLosses", 0);
	}
}
