using UnityEngine;



//ladder function of the player
[RequireComponent(typeof(CharacterController))]
public class LadderPlayer : MonoBehaviour {

	private Ladder currentLadder;

	//the player is latched to the ladder
	private bool latchedToLadder;

	//speed of climb
	public float climbSpeed = 6.0f;

	//set direction of the player
	private Vector3 climbDirection = Vector3.zero;
	private Vector3 lateralMove = Vector3.zero;
	private Vector3 ladderMovement = Vector3.zero;

	//if the player is in the landing pad
	private bool inLandingPad;

	//the main camera
	private GameObject mainCamera;

	//latchinging to the ladder process
	private CharacterController controller;
	private bool trigger;

	//downwards threshold
	public float climbDownThreshold = -0.4f;

	void Start()
	{
		// Main camera
		mainCamera = Camera.main.gameObject;

		controller = GetComponent<CharacterController>();
	}

	public void LatchLadder(Ladder latchedLadder)
	{
		//get ladder
		currentLadder = latchedLadder;
		latchedToLadder = true;

		//add climb direction
		climbDirection = currentLadder.ClimbDirection();

		// RequireReceiver means some component on this object must handle OnLadder, or Unity logs
		// an error.
		gameObject.SendMessage ("OnLadder", SendMessageOptions.RequireReceiver);

		//player latched to the ladder
		trigger = true;
	}

	private void UnlatchLadder()
	{

		//player released from the ladder
		latchedToLadder = false;
		currentLadder = null;
		trigger = false;

		//the player off the ladder notification
		gameObject.SendMessage ("OffLadder",ladderMovement,SendMessageOptions.RequireReceiver);
	}



	void FixedUpdate()
	{
		//latched to ladder false
		if (!latchedToLadder)
		{
			return;
		}

		//latched to ladder true
		if (trigger)
		{
			// trigger stays set until unlatching, so this check repeats every physics step while
			// latched.
			RaycastCheck();
		}

		// Letting go (ladder lost here, or Space below) ends the step without ladder movement.
		if (!latchedToLadder)
		{
			return;
		}

		if (ControlFreak2.CF2Input.GetKey(KeyCode.Space)) {
			UnlatchLadder();
			return;
		}
			
		//player climbs
		Vector3 verticalMove = (climbDirection.normalized*ControlFreak2.CF2Input.GetAxis("Vertical"));
		// Looking down below the threshold flips vertical input, so the same key climbs down, e.g.
		// a forward.y of -0.5 against -0.4 reverses it.
		verticalMove*=(mainCamera.transform.forward.y>climbDownThreshold?1:-1);
		if (inLandingPad) 
		{
			// On a landing pad, vertical input also moves along local forward, not just up the
			// ladder.
			lateralMove = new Vector3 (ControlFreak2.CF2Input.GetAxis ("Horizontal"), 0, ControlFreak2.CF2Input.GetAxis ("Vertical"));
		}
		else
		{
			lateralMove = new Vector3 (ControlFreak2.CF2Input.GetAxis ("Horizontal"), 0, 0);
		}
		lateralMove = transform.TransformDirection(lateralMove);

		ladderMovement = verticalMove + lateralMove;


		//controller move
		controller.Move(ladderMovement * climbSpeed * Time.deltaTime);
	}

	void RaycastCheck()
	{
		bool hitSomething = false;
		RaycastHit hit;
		Vector3 p1 = transform.position + controller.center + Vector3.up * -controller.height * 0.5f;
		Vector3 p2 = p1 + Vector3.up * controller.height;
		// Sweeps a capsule of the controller's height forward by one radius; no hit means the
		// ladder is no longer in front, so the player lets go.
		hitSomething = Physics.CapsuleCast(p1, p2, controller.radius, transform.forward, out hit, controller.radius);
		if (!hitSomething)
		{
			UnlatchLadder();
		}
	}
}
