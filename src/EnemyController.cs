/*
 * Spawns an enemy prefab chosen by index at one of several spawn points and copies its EnemyAI
 * avatar sprite and name onto the HUD; Awake publishes the instance statically for callers.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyController : MonoBehaviour {

	public static EnemyController mInstance;

	public GameObject[] mEnemies;
	public Transform[] EnemyInstantiatePosition;
	public GameObject mCurrentEnemy;
	public Text HealthBarHUDName;
	public Image EnemyAvatarImage;

	void Awake()
	{
		mInstance = this;
	}
    
	public void InstantiateEnemy(int mIndex, int instantiatePos)
	{
		// Each call overwrites mCurrentEnemy, so an earlier spawned enemy stays in the scene but
		// is no longer referenced here.
		mCurrentEnemy = Instantiate (mEnemies [mIndex], EnemyInstantiatePosition [instantiatePos].position, Quaternion.identity);

		EnemyAvatarImage.sprite = mCurrentEnemy.GetComponent<EnemyAI> ().EnemyAvatar;
		HealthBarHUDName.text = mCurrentEnemy.GetComponent<EnemyAI> ().EnemyName;
	}
}
