using UnityEngine;

/// <summary>
/// The player's health. Damage is applied on every client; the owner dies at zero and the
/// attacker's client is paid for the kill.
/// </summary>
public class PlayerDamage : Photon.MonoBehaviour
{
	public float health = 100;

	// The owner's health shows on the HUD from the spawn on.
	void Start()
	{
		if (photonView.isMine)
		{
			InGameUI.instance.SetPlayerHP(health);
		}
	}

	// Called by a HitBox on the client whose shot hit.
	public void TotalDamage(float damage, PhotonPlayer attacker)
	{
		photonView.RPC("ReceiveDamage", PhotonTargets.All, damage, attacker);
	}

	[PunRPC]
	void ReceiveDamage(float damage, PhotonPlayer attacker)
	{
		// A dead player takes no more damage, so a kill is paid only once.
		if (health <= 0)
		{
			return;
		}
		health -= damage;
		if (health < 0)
		{
			health = 0;
		}
		if (photonView.isMine)
		{
			InGameUI.instance.SetPlayerHP(health);
		}
		if (health > 0)
		{
			return;
		}
		if (attacker.IsLocal)
		{
			PlayerConfigSettings.Currency += PlayerConfigSettings.ValuePerKill;
			SaveLoad.SaveCurrency();
			InGameUI.instance.UpdateCurrencyText();
		}
		// The owner removes the player everywhere and gets the join panel back.
		if (photonView.isMine)
		{
			PhotonNetwork.Destroy(gameObject);
			RoomMultiplayerMenu.instance.isPaused = true;
		}
	}
}
