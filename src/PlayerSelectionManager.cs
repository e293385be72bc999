/*
 * Runs the character picker: one character object is active at a time, the arrows wrap around the
 * list, and locked characters show a price with a Buy button instead of Next. Buying deducts coins
 * and stores the unlock, or opens the shop when coins are short. Next saves the chosen index and
 * loads scene 1 behind a loading panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using System.Security.Cryptography;

public class PlayerSelectionManager : MonoBehaviour {

	public static PlayerSelectionManager mInstance;
	/// <summary>
	/// Shared cursor that CheckItemPurchasesStatus reads, so it must be set before that call.
	/// </summary>
	private int currentIndex;
	public GameObject[] mPlayers;
	public int[] mPlayerPrice;
	public Text BuyText;
	public GameObject BuyButton;
	public GameObject NextButton;
	public GameObject ShopGUI;
	public GameObject LoadingGUI;

	void Awake()
	{
		mInstance = this;
	}

	// Use this for initialization
	void Start () 
	{
		GameData.SetCurrentPlayerStatus (0);
		InstantiatePlayer (currentIndex);
	}


	public void NextCharacter()
	{
		currentIndex++;
		// Wraps past the last character back to 0; PreviousCharacter wraps from 0 to the last.
		if (currentIndex > mPlayers.Length - 1) {
			currentIndex = 0;
		}
		InstantiatePlayer (currentIndex);
	}

	public void PreviousCharacter()
	{
		currentIndex--;
		if (currentIndex < 0) {
			currentIndex = mPlayers.Length-1;
		}
		InstantiatePlayer (currentIndex);
	}

	public void UpdateUnlockAllPlayers()
	{
		// Borrows currentIndex to check each character in turn, then restores it.
		int TempCurrentIndex = currentIndex;

		for (int i = 0; i < mPlayers.Length; i++) 
		{
			currentIndex = i;

			CheckItemPurchasesStatus ();
		}

		currentIndex = TempCurrentIndex;
	}

	public void InstantiatePlayer(int target)
	{
		currentIndex = target;
		for (int i = 0; i < mPlayers.Length; i++) 
		{
			mPlayers [i].SetActive (false);
		}
		mPlayers [target].SetActive (true);

		CheckItemPurchasesStatus ();
	}

	void CheckItemPurchasesStatus()
	{
		int TempPlayerStatus = GameData.GetCurrentPlayerStatus (currentIndex);

		// Status 0 means locked, and any other value counts as unlocked.
		if (TempPlayerStatus == 0) 
		{
			//Show Buy Button
			BuyButton.SetActive(true);
			BuyText.text = string.Empty + mPlayerPrice [currentIndex];
			NextButton.SetActive (false);
		} 
		else 
		{
			//Unlocked
			BuyButton.SetActive(false);
			NextButton.SetActive (true);
		}
	}

	public void OnPurchasePlayer()
	{
		// With 3000 coins and a 2000 price, 1000 coins are left and the character is unlocked; a
		// 4000 price opens the shop instead.
		if (GameData.GetTotalCoins () >= mPlayerPrice [currentIndex]) {
			//user does have enough currency
			GameData.SetTotalCoins(GameData.GetTotalCoins() - mPlayerPrice[currentIndex]);

			GameData.SetCurrentPlayerStatus (currentIndex);
			BuyButton.SetActive (false);
			NextButton.SetActive (true);
		} else {
			ShopGUI.SetActive (true);
		}
	}

	public void OnNextPressed()
	{
		GameData.SetCurrentPlayer (currentIndex);

		StartCoroutine (LoadYourAsyncScene ());
	}

	IEnumerator LoadYourAsyncScene()
	{
		LoadingGUI.SetActive (true);
		AsyncOperation asyncLoad = SceneManager.LoadSceneAsync (1);
		while (!asyncLoad.isDone) {
			yield return null;
		}
		SceneManager.LoadScene (1);
	}
}
