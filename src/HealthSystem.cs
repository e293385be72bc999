/*
 * Starts each holder at full health: Awake sets CurrentHp to MaxHp, which is 100 unless set
 * otherwise.
 */
using UnityEngine;

public class HealthSystem : MonoBehaviour {

	public float MaxHp = 100;
	public float CurrentHp;

	void Awake()
	{
		CurrentHp = MaxHp;
	}
}
