/*
 * Moves its object to the target's x and y in LateUpdate, after the scripts' Update, keeping its
 * own z; with no target it stays put.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {

	public static CameraFollow mInstance;
	public Transform mTarget;

	void Awake()
	{
		mInstance = this;
	}

	public void SetPlayerAsTarget(GameObject mPlayer)
	{
		mTarget = mPlayer.transform;
	}

	void LateUpdate()
	{
		if (mTarget) {
			transform.position = new Vector3 (mTarget.position.x, mTarget.position.y, transform.position.z);
		}
	}
}
