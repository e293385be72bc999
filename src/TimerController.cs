/*
 * Accumulates elapsed frame time while canRunTimer is set and shows it as minutes and seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerController : MonoBehaviour {

	public static TimerController mInstance;
	public Text mTimerText;
	public bool canRunTimer;
	public float mRawSeconds;

	void Awake()
	{
		mInstance = this;
	}

	void Update () 
	{
		if (!canRunTimer) {
			return;
		}

		mRawSeconds += Time.deltaTime;
		SetTimer (mRawSeconds);
	}

	public void SetTimer(float mRawSec)
	{
		// For example, 125.7 seconds shows "02:05", and 6000 seconds shows "100:00".
		string mMinutes = Mathf.Floor(mRawSec/60).ToString("00");
		string mSeconds = Mathf.Floor(mRawSec%60).ToString("00");

		mTimerText.text = mMinutes + ":" + mSeconds;
	}
}
