using UnityEngine;

public class Ladder : MonoBehaviour {

	//Where the player will stop climbing
	public GameObject ladderBottom;

	//where the player will end climbing
	public GameObject ladderTop;

	private Vector3 climbDirection = Vector3.zero;

	/// <summary>
	/// Computed once here, so moving either marker after Start has no effect on the climb
	/// direction.
	/// </summary>
	void Start() {

		//the direction the player will climb in
		climbDirection = ladderTop.transform.position - ladderBottom.transform.position;
	}

	public Vector3 ClimbDirection() {
		return climbDirection;
	}

	//the player is detected
	void OnTriggerEnter(Collider other) {

			//the player gets the player ladder script
			if (other.transform.root.tag == "Player") {

				// Every root tagged Player is expected to carry a LadderPlayer.
				LadderPlayer ladderPlayer = other.transform.root.GetComponent<LadderPlayer>();

				//the player gets latched to the ladder
				ladderPlayer.LatchLadder(this);
			}
	}

}
