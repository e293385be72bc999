using UnityEngine;

public class TestMode : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		//Test Mode Only
	
		for (int i = 0; i < 12; i++) 
		{
			GameData.SetCurrentPlayerStatus (i);
		}


		if (PlayerSelectionManager.mInstance) {
			PlayerSelectionManager.mInstance.UpdateUnlockAllPlayers ();
		}


		for (int i = 0; i < 20; i++) 
		{
			GameData.SetCurrentLevelStatus (i);
		}

		if (LevelSelectionManager.mInstance) {
			LevelSelectionManager.mInstance.UpdateUnlockAllLevels ();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
