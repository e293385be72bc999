/*
 * Holds a hero's name and avatar sprite as plain data; it has no behaviour.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour {

	public string PlayerName;
	public Sprite PlayerAvatar;
}
