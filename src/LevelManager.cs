/*
 * Sets up a fight from the current level by computing the coin reward the result screen pays and
 * spawning that level's enemies through EnemyController. Awake publishes the instance so
 * CalculateResults can read mLevelReward after the fight.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {

	public static LevelManager mInstance;
	public int mLevelReward;

	void Awake()
	{
		mInstance = this;
	}


	// Use this for initialization
	void Start () 
	{
		// The reward grows by 500 per level from a base of 1000, so level 0 pays 1000 and level 19
		// pays 10500.
		mLevelReward = GameData.GetCurrentLevel () * 500 + 1000;

		// Each level from 0 to 19 spawns one or two enemies, and any other level value spawns
		// none. Single-enemy levels introduce a new first argument, while two-enemy levels pair
		// earlier ones, passing 0 as the second argument for the first enemy and 1 for the second.
		if (GameData.GetCurrentLevel () == 0) 
		{
			EnemyController.mInstance.InstantiateEnemy (0, 0);
		}

		else if (GameData.GetCurrentLevel () == 1) 
		{
			EnemyController.mInstance.InstantiateEnemy (1, 0);
		}

		else if (GameData.GetCurrentLevel () == 2) 
		{
			// Level 2 is the first two-enemy fight, combining the enemies of levels 0 and 1.
			EnemyController.mInstance.InstantiateEnemy (0, 0);
			EnemyController.mInstance.InstantiateEnemy (1, 1);
		}

		else if (GameData.GetCurrentLevel () == 3) 
		{
			EnemyController.mInstance.InstantiateEnemy (2, 0);
		}

		else if (GameData.GetCurrentLevel () == 4) 
		{
			EnemyController.mInstance.InstantiateEnemy (0, 0);
			EnemyController.mInstance.InstantiateEnemy (2, 1);
		}

		else if (GameData.GetCurrentLevel () == 5) 
		{
			EnemyController.mInstance.InstantiateEnemy (1, 0);
			EnemyController.mInstance.InstantiateEnemy (2, 1);
		}

		else if (GameData.GetCurrentLevel () == 6) 
		{
			EnemyController.mInstance.InstantiateEnemy (3, 0);
		}

		else if (GameData.GetCurrentLevel () == 7) 
		{
			EnemyController.mInstance.InstantiateEnemy (4, 0);
		}

		else if (GameData.GetCurrentLevel () == 8) 
		{
			EnemyController.mInstance.InstantiateEnemy (3, 0);
			EnemyController.mInstance.InstantiateEnemy (4, 1);
		}

		else if (GameData.GetCurrentLevel () == 9) 
		{
			EnemyController.mInstance.InstantiateEnemy (5, 0);
		}

		else if (GameData.GetCurrentLevel () == 10) 
		{
			EnemyController.mInstance.InstantiateEnemy (3, 0);
			EnemyController.mInstance.InstantiateEnemy (5, 1);
		}

		else if (GameData.GetCurrentLevel () == 11) 
		{
			EnemyController.mInstance.InstantiateEnemy (4, 0);
			EnemyController.mInstance.InstantiateEnemy (5, 1);
		}

		else if (GameData.GetCurrentLevel () == 12) 
		{
			EnemyController.mInstance.InstantiateEnemy (6, 0);
		}

		else if (GameData.GetCurrentLevel () == 13) 
		{
			EnemyController.mInstance.InstantiateEnemy (7, 0);
		}

		else if (GameData.GetCurrentLevel () == 14) 
		{
			EnemyController.mInstance.InstantiateEnemy (6, 0);
			EnemyController.mInstance.InstantiateEnemy (7, 1);
		}

		else if (GameData.GetCurrentLevel () == 15) 
		{
			EnemyController.mInstance.InstantiateEnemy (8, 0);
		}

		else if (GameData.GetCurrentLevel () == 16) 
		{
			EnemyController.mInstance.InstantiateEnemy (6, 0);
			EnemyController.mInstance.InstantiateEnemy (8, 1);
		}

		else if (GameData.GetCurrentLevel () == 17) 
		{
			EnemyController.mInstance.InstantiateEnemy (7, 0);
			EnemyController.mInstance.InstantiateEnemy (8, 1);
		}

		else if (GameData.GetCurrentLevel () == 18) 
		{
			EnemyController.mInstance.InstantiateEnemy (9, 0);
		}

		else if (GameData.GetCurrentLevel () == 19) 
		{
			EnemyController.mInstance.InstantiateEnemy (8, 0);
			EnemyController.mInstance.InstantiateEnemy (9, 1);
		}
	}
}
