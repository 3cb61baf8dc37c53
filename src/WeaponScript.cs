using UnityEngine;

/// <summary>
/// A weapon of the player. While enabled, the fire key shoots it, and each shot goes to the
/// WeaponSync_Catcher on this object, which relays it to the other clients.
/// </summary>
public class WeaponScript : MonoBehaviour
{
	public enum gunType
	{
		MACHINE_GUN,
		SHOTGUN,
		GRENADE_LAUNCHER,
		KNIFE
	}

	[System.Serializable]
	public class ShotGunSettings
	{
		// Pellets per shot.
		public int fractions = 8;
	}

	[System.Serializable]
	public class GrenadeLauncherSettings
	{
		public float initialSpeed = 20f;
	}

	public gunType GunType = gunType.MACHINE_GUN;

	// Spread of a machine gun shot, in degrees.
	public float errorAngle = 2f;

	public ShotGunSettings ShotGun = new ShotGunSettings();
	public GrenadeLauncherSettings grenadeLauncher = new GrenadeLauncherSettings();

	void Update()
	{
		if (ControlFreak2.CF2Input.GetKeyDown(KeyCode.Mouse0))
		{
			Fire();
		}
	}

	void Fire()
	{
		GetComponent<WeaponSync_Catcher>().Fire();
	}
}
