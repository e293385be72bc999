/*
 * Wraps Unity's Social API so other scripts can report achievement progress and leaderboard scores
 * by id, and open the platform's achievement and leaderboard screens. The component publishes
 * itself through a static field in Awake, so callers reach it only after Awake has run. Each
 * report is asynchronous and its callback only prints whether it succeeded.
 */
using UnityEngine;

public class GameServicesManager : MonoBehaviour {

	/// <summary>
	/// Set only in Awake, so when more than one instance exists the one awoken last replaces the
	/// others.
	/// </summary>
	public static GameServicesManager mInstance;

	[Header("Achievements")]
	public string Achievement_ThisIsFantastic = "achievement_this_is_fantastic";
	public string Achievement_CantHurtMeBub = "achievement_cant_hurt_me_bub";
	public string Achievement_ImAlwaysAngry = "achievement_im_always_angry";
	public string Achievement_PunyGod = "achievement_puny_god";
	public string Achievement_CleaningUpTheStreets = "achievement_cleaning_up_the_streets";
	public string Achievement_LivingLegend = "achievement_living_legend";
	public string Achievement_PartTimeHero = "achievement_part_time_hero";
	public string Achievement_HeroForHire = "achievement_hero_for_hire";
	public string Achievement_SuperHero = "achievement_super_hero";
	public string Achievement_AvengersAssembled = "achievement_avengers_assembled";
	[Header("Leaderboards")]
	public string Leaderboard_SuperheroesOwned = "leaderboard_superheroes_owned";
	public string Leaderboard_CareerWins = "leaderboard_career_wins";
	public string Leaderboard_CareerLosses = "leaderboard_career_losses";

	void Awake()
	{
		mInstance = this;
	}

	public void OnReportProgressToAchievements(string mAchievementId, double mProgress)
	{
		// mProgress is passed on unchanged, and Unity's Social API reads it as a percentage, so
		// 100 marks the achievement as complete.
		Social.ReportProgress (mAchievementId, mProgress, (bool success) => {
			print ("Achievement reported: " + success);
		});
	}

	public void OnAddScoreToLeaderBoard(string mLeaderboardId, long mScore)
	{
		Social.ReportScore (mScore, mLeaderboardId, (bool success) => {
			print ("Score reported: " + success);
		});
	}

	public void OnShowLeaderBoardsUI()
	{
		Social.ShowLeaderboardUI ();
	}

	public void OnShowAchievementsUI()
	{
		Social.ShowAchievementsUI ();
	}
}
