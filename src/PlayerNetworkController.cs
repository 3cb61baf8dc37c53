using UnityEngine;

/// <summary>
/// On the player's root: sends each local shot's value to the player's copies on the other
/// clients, which apply it to their selected weapon so the shot replays with the shooter's values.
/// </summary>
public class PlayerNetworkController : Photon.MonoBehaviour
{
	public WeaponManager weaponManager;

	public void syncMachineGun(float errorAngle)
	{
		photonView.RPC("SyncMachineGun", PhotonTargets.Others, errorAngle);
	}

	public void syncShotGun(int fractions)
	{
		photonView.RPC("SyncShotGun", PhotonTargets.Others, fractions);
	}

	public void syncGrenadeLauncher(float initialSpeed)
	{
		photonView.RPC("SyncGrenadeLauncher", PhotonTargets.Others, initialSpeed);
	}

	public void syncKnife()
	{
		photonView.RPC("SyncKnife", PhotonTargets.Others);
	}

	[PunRPC]
	void SyncMachineGun(float errorAngle)
	{
		weaponManager.SelectedWeapon.errorAngle = errorAngle;
	}

	[PunRPC]
	void SyncShotGun(int fractions)
	{
		weaponManager.SelectedWeapon.ShotGun.fractions = fractions;
	}

	[PunRPC]
	void SyncGrenadeLauncher(float initialSpeed)
	{
		weaponManager.SelectedWeapon.grenadeLauncher.initialSpeed = initialSpeed;
	}

	// A knife stroke carries no value.
	[PunRPC]
	void SyncKnife()
	{
	}
}
