/*
 * On Start, spawns the prefab at GameData's saved player index, makes CameraFollow track it, and
 * shows its PlayerMovement avatar and name on the HUD.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour {

	public static PlayerController mInstance;

	public GameObject[] mPlayers;
	public Transform PlayerInstantiatePosition;
	public GameObject mCurrentPlayer;
	public Text HealthBarHUDName;
	public Image PlayerAvatarImage;

	void Awake()
	{
		mInstance = this;
	}

	void Start()
	{
		InstantiatePlayer (GameData.GetCurrentPlayer ());
	}

	void InstantiatePlayer(int mIndex)
	{
		// The saved index, which defaults to 0, must lie within mPlayers.
		mCurrentPlayer = Instantiate (mPlayers [mIndex], PlayerInstantiatePosition.position, Quaternion.identity);

		CameraFollow.mInstance.SetPlayerAsTarget (mCurrentPlayer);
		PlayerAvatarImage.sprite = mCurrentPlayer.GetComponent<PlayerMovement> ().PlayerAvatar;
		HealthBarHUDName.text = mCurrentPlayer.GetComponent<PlayerMovement> ().PlayerName;
	}
}
