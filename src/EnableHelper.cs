/*
 * Each physics step, makes player control, the weapon manager with its selected weapon, and both
 * mouse-look components follow one rule: on while the object tagged EnableHelper exists and is
 * active, off otherwise.
 */
using UnityEngine;

public class EnableHelper : MonoBehaviour
{
	public FPScontroller fpsController;

	public WeaponManager weaponManager;

	public FPSMouseLook mouseLook1;

	public FPSMouseLook mouseLook2;

	private GameObject enablerReferenceObject;

	private void Start()
	{
		enablerReferenceObject = GameObject.FindWithTag("EnableHelper");
	}

	private void FixedUpdate()
	{
		if (enablerReferenceObject && enablerReferenceObject.activeSelf)
		{
			if (!fpsController.canControl)
			{
				fpsController.canControl = true;
			}
			// Turns the weapon back on only when a weapon is selected and both it and the manager
			// are off; with no selected weapon the manager stays disabled.
			if (!weaponManager.enabled && weaponManager.SelectedWeapon && !weaponManager.SelectedWeapon.enabled)
			{
				weaponManager.enabled = true;
				weaponManager.SelectedWeapon.enabled = true;
			}
			if (!mouseLook1.enabled && !mouseLook2.enabled)
			{
				mouseLook1.enabled = true;
				mouseLook2.enabled = true;
			}
		}
		if (!enablerReferenceObject || !enablerReferenceObject.activeSelf)
		{
			if (fpsController.canControl)
			{
				fpsController.canControl = false;
			}
			if (weaponManager.enabled && weaponManager.SelectedWeapon && weaponManager.SelectedWeapon.enabled)
			{
				weaponManager.SelectedWeapon.enabled = false;
				weaponManager.enabled = false;
			}
			if (mouseLook1.enabled && mouseLook2.enabled)
			{
				mouseLook1.enabled = false;
				mouseLook2.enabled = false;
			}
		}
		// Retries the tag lookup while nothing is held, so an object that appears after Start is
		// picked up on a later step.
		if (!enablerReferenceObject && GameObject.FindWithTag("EnableHelper") != null)
		{
			enablerReferenceObject = GameObject.FindWithTag("EnableHelper");
		}
	}
}
