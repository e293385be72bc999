/*
 * Handles in-fight menu buttons: pausing, resuming, store links, quitting, and returning to the
 * fight or menu scenes. Home and LevelSelection store a TargetGUI preference before loading scene
 * 0 so the menu scene knows which panel to open, while Rematch reloads scene 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

using UnityEngine.SceneManagement;

public class GameLinks : MonoBehaviour {

	[Header("Menu Configuration")]
	public GameObject LoadingGUI;
	public GameObject PauseGUI;

	void Awake()
	{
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

	public void Rematch()
	{
		// Time.timeScale is global and survives scene loads, so resuming first keeps the next
		// scene from starting frozen after a pause.
		ResumeGame ();
		StartCoroutine (LoadYourAsyncScene(1));
	}

	public void Home()
	{
		ResumeGame ();
		PlayerPrefs.SetString ("TargetGUI", "Home");
		StartCoroutine (LoadYourAsyncScene(0));
	}

	public void LevelSelection()
	{
		ResumeGame ();
		PlayerPrefs.SetString ("TargetGUI", "Levels");
		StartCoroutine (LoadYourAsyncScene(0));
	}

	IEnumerator LoadYourAsyncScene(int sceneIndex)
	{
		LoadingGUI.SetActive (true);
		AsyncOperation asyncLoad = SceneManager.LoadSceneAsync (sceneIndex);
		while (!asyncLoad.isDone) {
			yield return null;
		}
		SceneManager.LoadScene (sceneIndex);
	}

	public void OnQuit()
	{
		Application.Quit ();
	}

	void DefaultAudio()
	{
		// Applies the stored audio setting to this scene; any stored value other than ON is
		// rewritten as OFF.
		string mState = PlayerPrefs.GetString ("GameAudio", "ON");

		if (mState.Equals ("ON")) {
			PlayerPrefs.SetString ("GameAudio", "ON");
			AudioListener.pause = false;
		} else {
			PlayerPrefs.SetString ("GameAudio", "OFF");
			AudioListener.pause = true;
		}
	}

	public void PauseGame()
	{
		PauseGUI.SetActive (true);
		Time.timeScale = 0;
	}

	public void ResumeGame()
	{
		PauseGUI.SetActive (false);
		Time.timeScale = 1;
	}
}
