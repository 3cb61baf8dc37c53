using UnityEngine;

/// <summary>
/// Holds the player's weapon in hand; EnableHelper switches it together with this manager.
/// </summary>
public class WeaponManager : MonoBehaviour
{
	public WeaponScript SelectedWeapon;
}
