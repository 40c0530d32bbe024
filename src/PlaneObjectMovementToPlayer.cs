/*
 * Moves each spawned item toward the player at 6 units per second along negative z. It destroys
 * the item once it passes z -4 or once finish has been called.
 */
using UnityEngine;

public class PlaneObjectMovementToPlayer : MonoBehaviour {
	private const float moveSpeed = -6f;
	private const float destroyPosition = -4f;
	/// <summary>
	/// Static, so finish clears every moving item at once; each new instance's Awake resets it.
	/// </summary>
	private static bool destroy;

	void Awake () {
		destroy = false;
	}

	void Update () {
		if (destroy || transform.position.z < destroyPosition) {
			Destroy(gameObject);
		} else {
			float velocity = Time.smoothDeltaTime * moveSpeed;
			transform.Translate(0, 0, velocity);
		}
	}

	public static void finish() {
		destroy = true;
	}
}
