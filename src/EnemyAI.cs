/*
 * Holds an enemy's name and avatar sprite as plain data; it has no behaviour.
 */
using UnityEngine;

public class EnemyAI : MonoBehaviour {

	public string EnemyName;
	public Sprite EnemyAvatar;
}
