/*
 * When a weapon fires, sends its shot to the PlayerNetworkController on the root transform,
 * passing what its gun type needs: spread angle, shotgun fractions, grenade speed, or nothing for
 * a knife.
 */
using UnityEngine;

public class WeaponSync_Catcher : MonoBehaviour
{
	private Transform playerRoot;

	private WeaponScript weapScript;

	private PlayerNetworkController pnc;

	private void Awake()
	{
		weapScript = GetComponent<WeaponScript>();
		playerRoot = transform.root;
		pnc = playerRoot.GetComponent<PlayerNetworkController>();
		if (!weapScript)
		{
			Debug.LogError("WeaponScript.js should be attached to same gameObject");
		}
	}

	public void Fire()
	{
		if (!weapScript)
		{
			Debug.LogError("WeaponScript.js should be attached to same gameObject");
			return;
		}
		// The checks are independent ifs; any other gun type sends nothing.
		if (weapScript.GunType == WeaponScript.gunType.MACHINE_GUN)
		{
			pnc.syncMachineGun(weapScript.errorAngle);
		}
		if (weapScript.GunType == WeaponScript.gunType.SHOTGUN)
		{
			pnc.syncShotGun(weapScript.ShotGun.fractions);
		}
		if (weapScript.GunType == WeaponScript.gunType.GRENADE_LAUNCHER)
		{
			pnc.syncGrenadeLauncher(weapScript.grenadeLauncher.initialSpeed);
		}
		if (weapScript.GunType == WeaponScript.gunType.KNIFE)
		{
			pnc.syncKnife();
		}
	}
}
