/*
 * Adds maxDamage to incoming damage and reports the total to playerDamage for the local player.
 */
using UnityEngine;

public class HitBox : MonoBehaviour {

	public float maxDamage;

	public PlayerDamage playerDamage;

	void ApplyDamage(float damage)
	{
		playerDamage.TotalDamage(damage + maxDamage, PhotonNetwork.player);
	}
}
