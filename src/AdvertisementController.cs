/*
 * Shows one randomly chosen entry from parallel texture, title and link arrays and opens that
 * entry's link on click, so the title and link arrays need at least as many entries as textures.
 */
using UnityEngine;
using UnityEngine.UI;


public class AdvertisementController : MonoBehaviour {

	public RawImage mAdvRawImage;
	public Texture[] mAdvTextures;
	public string mAdvStoreLink;
	public string[] mAdvLinks;
	public Text mAdvTitle;
	public string[] mAdvstring;

	void Start()
	{
		int TempIndex = Random.Range (0, mAdvTextures.Length);
		mAdvRawImage.texture = mAdvTextures [TempIndex];
		mAdvTitle.text = mAdvstring [TempIndex];
		mAdvStoreLink = mAdvLinks [TempIndex];
	}

	public void OnLinkClick()
	{
		Application.OpenURL (mAdvStoreLink);
	}
}
