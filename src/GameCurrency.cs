/*
 * Writes the coin total from GameData into its text at Start and on each UpdateCurrency call,
 * reachable through mInstance.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameCurrency : MonoBehaviour {

	public static GameCurrency mInstance;
	public Text mCurrencyText;

	void Awake()
	{
		mInstance = this;
	}

	void Start()
	{
		UpdateCurrency ();
	}

	public void UpdateCurrency()
	{
		mCurrencyText.text = GameData.GetTotalCoins () + string.Empty;
	}
}
