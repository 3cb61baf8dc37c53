using UnityEngine;

/// <summary>
/// Walks the player's CharacterController from the Horizontal and Vertical axes. LadderPlayer
/// takes over the movement between its OnLadder and OffLadder messages.
/// </summary>
[RequireComponent(typeof(CharacterController))]
public class FPScontroller : MonoBehaviour
{
	// Switched by EnableHelper; without control the player stands still.
	public bool canControl = true;

	public float walkSpeed = 6f;

	// How fast the velocity turns toward the input, in units per second squared.
	public float acceleration = 30f;

	private CharacterController controller;
	private Vector3 velocity = Vector3.zero;
	private bool onLadder;

	void Awake()
	{
		controller = GetComponent<CharacterController>();
	}

	void Update()
	{
		if (onLadder)
		{
			return;
		}
		if (!canControl)
		{
			velocity = Vector3.zero;
			return;
		}
		Vector3 input = new Vector3(ControlFreak2.CF2Input.GetAxis("Horizontal"), 0, ControlFreak2.CF2Input.GetAxis("Vertical"));
		Vector3 target = transform.TransformDirection(input) * walkSpeed;
		// Eases toward the input, so movement handed over by a ladder fades into walking.
		Vector3 change = target - velocity;
		float maxChange = acceleration * Time.deltaTime;
		if (change.magnitude > maxChange)
		{
			change = change.normalized * maxChange;
		}
		velocity += change;
		controller.Move(velocity * Time.deltaTime);
	}

	// Sent by LadderPlayer when it latches to a ladder.
	void OnLadder()
	{
		onLadder = true;
		velocity = Vector3.zero;
	}

	// Sent by LadderPlayer when it lets go; walking starts from the ladder's last movement.
	void OffLadder(Vector3 ladderMovement)
	{
		onLadder = false;
		velocity = ladderMovement;
	}
}
