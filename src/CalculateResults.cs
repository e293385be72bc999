/*
 * Fills the end-of-fight result panel and, on a win, records progress and pays coin rewards; the
 * loss panel is recognised only by the exact object name You Lose GUI.
 */
using UnityEngine;
using UnityEngine.UI;

public class CalculateResults : MonoBehaviour {

	public Text TimerText;
	public Text FightReward, TimerReward, PerfectReward;

	void Start () 
	{
		TimerText.text = TimerController.mInstance.mTimerText.text;

		if (gameObject.name.Equals ("You Lose GUI")) 
		{
			FightReward.text = 0 + string.Empty;
			TimerReward.text = 0 + string.Empty;
			PerfectReward.text = 0 + string.Empty;
			GameData.SetCareerLosses ();
		} 
		else 
		{
			GameData.SetCareerWins ();
			// Sets the status of the next level index, which level selection reads to decide which
			// buttons are unlocked.
			GameData.SetCurrentLevelStatus (GameData.GetCurrentLevel () + 1);

			FightReward.text = LevelManager.mInstance.mLevelReward + string.Empty;
			GameData.SetTotalCoins (GameData.GetTotalCoins () + LevelManager.mInstance.mLevelReward);

			// Each bonus re-reads the coin total before adding, so the rewards accumulate; for
			// example level 2 pays 2000, a 25-second win adds 500 and an undamaged finish another
			// 500, giving 3000.
			if (TimerController.mInstance.mRawSeconds < 30) {
				TimerReward.text = 500 + string.Empty;
				GameData.SetTotalCoins (GameData.GetTotalCoins () + 500);
			} else if (TimerController.mInstance.mRawSeconds < 60) {
				TimerReward.text = 100 + string.Empty;
				GameData.SetTotalCoins (GameData.GetTotalCoins () + 100);
			} else {
				TimerReward.text = 0 + string.Empty;
			}

			if (PlayerController.mInstance.mCurrentPlayer.GetComponent<HealthSystem> ().CurrentHp == 
				PlayerController.mInstance.mCurrentPlayer.GetComponent<HealthSystem> ().MaxHp) {
				PerfectReward.text = 500 + string.Empty;
				GameData.SetTotalCoins (GameData.GetTotalCoins () + 500);
			} else {
				PerfectReward.text = 0 + string.Empty;
			}
		}
	}
}
