/*
 * Moves the character by dragging. While the button is held, the vertical distance from the press
 * point moves it forward or back, the horizontal distance turns it at a fixed amount per physics
 * step, and the walk animation plays. Update tracks press and release, and FixedUpdate applies the
 * motion.
 */
using UnityEngine;

public class CharacterController : MonoBehaviour {
	public float movingVelocity;
	public float rotateVelocity;
	public float rotateOffset;
	public float movingOffset;
	private bool moving;
	private Vector3 pressPosition;
	private Animator animator;
	private int hashHit = Animator.StringToHash("Base Layer.Hit");
	private int hashDead = Animator.StringToHash("Base Layer.Dead");
	private int hashWalk = Animator.StringToHash("Base Layer.Walk");
	private int hashJump = Animator.StringToHash("Base Layer.Jump");
	private int hashPick = Animator.StringToHash("Base Layer.Pick");
	private int hashPunch = Animator.StringToHash("Base Layer.Punch");

	void Start () {
		animator = GetComponent<Animator>();
	}

	public void startMovement() {
		moving = true;
		pressPosition = Input.mousePosition;
	}

	void Update () {
		if (Input.GetMouseButtonDown (0))
			startMovement ();
		if (!Input.GetMouseButton (0))
			moving = false;
	}

	void FixedUpdate () {
		if (moving) {
			move();
			animator.Play(hashWalk);
		}
	}

	private void move() {
		int direction = getMovingDirection ();
		// Translate works in local space, so forward follows the character's current facing.
		transform.Translate (0, 0, direction * movingVelocity);
		direction = getRotateDirection ();
		transform.Rotate (0, direction * rotateVelocity, 0);
	}

	/// <summary>
	/// The offset is a dead zone: with movingOffset 20 and the press at y 100, a pointer above 120
	/// moves forward, one below 80 moves backward, and anything between stands still.
	/// </summary>
	private int getMovingDirection() {
			if (Input.mousePosition.y - movingOffset - pressPosition.y > 0)
				return 1;
			else if (Input.mousePosition.y + movingOffset - pressPosition.y < 0)
				return -1;
			else
				return 0;
	}

	private int getRotateDirection() {
		if (Input.mousePosition.x - rotateOffset - pressPosition.x > 0)
			return 1;
		else if (Input.mousePosition.x + rotateOffset - pressPosition.x < 0)
			return -1;
		else
			return 0;
	}
}
