/*
 * Drives the main menu scene: it opens the panel named by the TargetGUI preference, applies and
 * toggles the persisted audio setting, opens store links, and forwards leaderboard and achievement
 * buttons to GameServicesManager. TargetGUI is read once in Awake and then reset, so a requested
 * panel applies only to the load that follows the request.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameMenu : MonoBehaviour {

	[Header("GUI's")]
	public GameObject IndexGUI;
	public GameObject HomeGUI;
	public GameObject PlayersGUI;
	public GameObject currencyGUI;
	public GameObject LevelsGUI;
	public GameObject ShopGUI;
	[Header("Sounds")]
	public RawImage AudioGUI;
	public Texture AudioONTex;
	public Texture AudioOffTex;

	void Awake()
	{
		// An unrecognised value matches no case, leaving every panel as it was placed in the
		// scene; ShopGUI is never changed here.
		switch (PlayerPrefs.GetString ("TargetGUI", "Index")) {

		case "Index":
			IndexGUI.SetActive (true);
			HomeGUI.SetActive (false);
			PlayersGUI.SetActive (false);
			currencyGUI.SetActive (false);
			LevelsGUI.SetActive (false);
			break;

		case "Home":
			IndexGUI.SetActive (false);
			HomeGUI.SetActive (true);
			PlayersGUI.SetActive (false);
			LevelsGUI.SetActive (false);
			currencyGUI.SetActive (true);
			break;

		case "Levels":
			IndexGUI.SetActive (false);
			HomeGUI.SetActive (false);
			currencyGUI.SetActive (true);
			PlayersGUI.SetActive (false);
			LevelsGUI.SetActive (true);
			break;
		}

		// Resetting to Index means a later load without a new request opens the index panel.
		PlayerPrefs.SetString ("TargetGUI", "Index");

		DefaultAudio ();
	}

	public void RateGame()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.herofight");
	}

	public void MoreGames()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	public void OnQuit()
	{
		Application.Quit ();
	}

	void DefaultAudio()
	{
		string mState = PlayerPrefs.GetString ("GameAudio", "ON");

		// Normalises the stored value so that anything other than ON becomes OFF, with the icon
		// and listener pause kept in step.
		if (mState.Equals ("ON")) {
			PlayerPrefs.SetString ("GameAudio", "ON");
			AudioGUI.texture = AudioONTex;
			AudioListener.pause = false;
		} else {
			PlayerPrefs.SetString ("GameAudio", "OFF");
			AudioGUI.texture = AudioOffTex;
			AudioListener.pause = true;
		}
	}

	public void OnAudioSelect()
	{
		// Reads the preference rather than the icon, flips it, then updates the icon and listener
		// to match.
		string mState = PlayerPrefs.GetString ("GameAudio", "ON");

		if (mState.Equals ("ON")) {
			PlayerPrefs.SetString ("GameAudio", "OFF");
			AudioGUI.texture = AudioOffTex;
			AudioListener.pause = true;
		} else {
			PlayerPrefs.SetString ("GameAudio", "ON");
			AudioGUI.texture = AudioONTex;
			AudioListener.pause = false;
		}
	}

	public void OnLeaderboardsShow()
	{
		GameServicesManager.mInstance.OnShowLeaderBoardsUI ();
	}

	public void OnAchievementsShow()
	{
		GameServicesManager.mInstance.OnShowAchievementsUI ();
	}
}
