using UnityEngine;

public class RandomArena : MonoBehaviour {

	public GameObject[] mArenas;

	// Use this for initialization
	void Start () 
	{
		for (int i=0; i <= mArenas.Length - 1; i++) 
		{
			mArenas [i].SetActive (false);
		}
		mArenas [Random.Range (0, mArenas.Length)].SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
