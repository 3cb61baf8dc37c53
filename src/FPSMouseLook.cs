using UnityEngine;

/// <summary>
/// Turns this transform with the mouse: yaw by "Mouse X", or pitch by "Mouse Y" when vertical is
/// set (the body uses one, the camera the other). The pause menu's sensitivity scales both.
/// </summary>
public class FPSMouseLook : MonoBehaviour
{
	public bool vertical;

	// Pitch limits in degrees.
	public float minimumY = -60f;
	public float maximumY = 60f;

	private float rotationY;

	void Update()
	{
		float sens = RoomMultiplayerMenu.instance.sens;
		Vector3 angles = transform.localEulerAngles;
		if (vertical)
		{
			rotationY += ControlFreak2.CF2Input.GetAxis("Mouse Y") * sens;
			if (rotationY < minimumY)
			{
				rotationY = minimumY;
			}
			if (rotationY > maximumY)
			{
				rotationY = maximumY;
			}
			// Mouse up looks up, which is a negative angle about x.
			angles.x = -rotationY;
		}
		else
		{
			angles.y += ControlFreak2.CF2Input.GetAxis("Mouse X") * sens;
		}
		transform.localEulerAngles = angles;
	}
}
