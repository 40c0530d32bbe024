/*
 * Turns a horizontal swipe into a one-lane step between the x values in fixedPositions.
 * Update records where the press began and, until it is released, waits until the pointer moves
 * more than moveActionDistance to either side. It then starts a coroutine that slides the player
 * movingVelocity units every 0.01 seconds until it reaches or passes the next lane, and snaps it
 * onto that lane. isMoving blocks a new swipe until the coroutine ends.
 */
using UnityEngine;
using System.Collections;

public class PlanePlayerMovement : MonoBehaviour {
	public float[] fixedPositions;
	public float movingVelocity;
	public float moveActionDistance;

	private Vector3 prevPosition;
	private bool firstTouch;
	private bool isMoving;

	void Start () {
		firstTouch = false;
		isMoving = false;
	}

	void Update () {
		if (!firstTouch) {
			if (Input.GetMouseButtonDown (0)) {
				firstTouch = true;
				prevPosition = Input.mousePosition;
			}
		} else if (!isMoving && movementSet()) {
			isMoving = true;
			firstTouch = false;
			move(Input.mousePosition);
		} else if (!Input.GetMouseButton (0)) {
			firstTouch = false;
		}
	}

	private bool movementSet() {
		float xVelocity = Input.mousePosition.x - prevPosition.x;
		// With moveActionDistance 50, a pointer 60 pixels left of the press start counts as a
		// swipe, while 40 does not.
		if (xVelocity < -moveActionDistance || xVelocity > moveActionDistance)
			return true;
		return false;
	}

	private void move (Vector3 position) {
		if (prevPosition.x > position.x) {
			StartCoroutine(moveLeft());
		} else if (prevPosition.x < position.x) {
			StartCoroutine(moveRight());
		} else {
			isMoving = false;
		}
	}

	private IEnumerator moveLeft() {
		int index = getFixedPosition (transform.position.x);
		// At the leftmost lane nothing moves, but isMoving is still cleared so the next swipe
		// works.
		if (index != 0) {
			float nextPosition = fixedPositions[index - 1];
			while (transform.position.x > nextPosition) {
				transform.Translate (-movingVelocity, 0, 0);
				yield return new WaitForSeconds(0.01f);
			}
			Vector3 position = transform.position;
			position.x = nextPosition;
			transform.position = position;
		}
		isMoving = false;
	}

	private IEnumerator moveRight() {
		int index = getFixedPosition (transform.position.x);
		if (index != fixedPositions.Length - 1) {
			float nextPosition = fixedPositions [index + 1];
			while (transform.position.x < nextPosition) {
				transform.Translate(movingVelocity, 0, 0);
				yield return new WaitForSeconds(0.01f);
			}
			Vector3 position = transform.position;
			position.x = nextPosition;
			transform.position = position;
		}
		isMoving = false;
	}

	/// <summary>
	/// Needs x to equal a lane value exactly, which the snap at the end of each move keeps true; an
	/// x that matches no lane gives index 0.
	/// </summary>
	private int getFixedPosition(float actualPosition) {
		int x = 0;
		for (int i = 0; i < fixedPositions.Length; i++) {
			if (fixedPositions[i] == actualPosition) {
				x = i;
			}
		}
		return x;
	}
}
