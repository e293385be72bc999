/*
 * Shows the level-selection grid, enabling and un-greying each level button whose stored status is
 * 1 and locking the rest, and records the chosen level. UpdateUnlockAllLevels repeats the same
 * refresh for use after statuses change.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelectionManager : MonoBehaviour {

	public static LevelSelectionManager mInstance;
	public GameObject[] mLevels;
	public Material GreyScaleMaterial;

	void Awake()
	{
		mInstance = this;
	}

	// Use this for initialization
	void Start () 
	{
		// Sets level 0's status before the loop reads it, so the first level's state is written
		// before it is checked.
		GameData.SetCurrentLevelStatus (0);

		for (int i = 0; i < mLevels.Length; i++) 
		{
			if (GameData.GetCurrentLevelStatus (i) == 1) 
			{
				//unlocked level
				mLevels [i].GetComponent<Button> ().interactable = true;
				mLevels [i].GetComponent<RawImage> ().material = null;
				// Each level object needs a child named Lock, because Find returns null otherwise.
				mLevels [i].transform.Find ("Lock").gameObject.SetActive (false);
			} 
			else 
			{
				//locked level
				mLevels [i].GetComponent<Button> ().interactable = false;
				mLevels [i].GetComponent<RawImage> ().material = GreyScaleMaterial;
				mLevels [i].transform.Find ("Lock").gameObject.SetActive (true);
			}
		}
	}

	public void UpdateUnlockAllLevels()
	{
		for (int i = 0; i < mLevels.Length; i++) 
		{
			if (GameData.GetCurrentLevelStatus (i) == 1) 
			{
				//unlocked level
				mLevels [i].GetComponent<Button> ().interactable = true;
				mLevels [i].GetComponent<RawImage> ().material = null;
				mLevels [i].transform.Find ("Lock").gameObject.SetActive (false);
			} 
			else 
			{
				//locked level
				mLevels [i].GetComponent<Button> ().interactable = false;
				mLevels [i].GetComponent<RawImage> ().material = GreyScaleMaterial;
				mLevels [i].transform.Find ("Lock").gameObject.SetActive (true);
			}
		}
	}

	public void OnLevelSelect(int mLevel)
	{
		// Clicks on locked levels are ignored; this only stores the level and does not load a
		// scene.
		if (GameData.GetCurrentLevelStatus (mLevel) == 1) 
		{
			GameData.SetCurrentLevel (mLevel);
		}
	}
}
