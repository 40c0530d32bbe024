/*
 * Moves the player across the ground toward clicks and toward spots handed over by
 * TouchController. While enabled, each frame a click not held by IMGUI sets a destination on the
 * horizontal plane at the player's height, turns the player toward it and cancels any walk to a
 * spot. Walking goes on until the player is within 1 unit of the destination. At the end of a spot
 * walk, arrival is reported through TouchController.stopMoving. Other scripts pause this with
 * setEnable or stopMovement.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoveOnMouseClick : MonoBehaviour {

    public float moveSpeed = 3f;
    private Animator playerAnimator;
    private Transform myTransform;
    private Vector3 destinationPosition;
    private float destinationDistance;
    private TouchController touchController;
    private bool movingToButton;
    private bool move;
    private bool enabled;
    private bool buttonNeedsReturnWhenTouchAgain;

	// Use this for initialization
	void Start () {
        playerAnimator = gameObject.GetComponent<Animator> ();
        touchController = FindObjectOfType<TouchController> ();
        LoadingScreen.hide ();
        movingToButton = false;
        myTransform = transform;
        destinationPosition = myTransform.position;
        enabled = true;
    }
	
	// Update is called once per frame
	void Update () {
        if (enabled) {
            // The distance is measured before this frame's click, so a new destination starts
            // counting on the next frame.
            destinationDistance = Vector3.Distance (destinationPosition, myTransform.position);
            if (Input.GetMouseButtonDown (0) && GUIUtility.hotControl == 0) {
                // A click on a spot also lands here. Later in the same frame, TouchController's
                // OnPreCull overwrites x and z with the spot position and sets movingToButton
                // again. This click's move flag is what starts that walk.
                movingToButton = false;
                move = true;
                Plane player = new Plane (Vector3.up, myTransform.position);
                Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
                float length = 0.0f;
                if (player.Raycast (ray, out length)) {
                    Vector3 target = ray.GetPoint (length);
                    destinationPosition = ray.GetPoint (length);
                    Quaternion targetRotation = Quaternion.LookRotation (target - transform.position);
                    myTransform.rotation = targetRotation;
                }
            }

            if (destinationDistance > 1f && move) {
                // While the flag is set, this fires on every walking frame, including the walk
                // toward the spot that set it. The flag changes only on the next doMovement.
                if (buttonNeedsReturnWhenTouchAgain) {
                    touchController.playerStartsMoving ();
                }
                playerAnimator.SetBool ("Walk", true);
                playerAnimator.SetBool ("Sleep", false);
                myTransform.position = Vector3.MoveTowards (myTransform.position, destinationPosition, moveSpeed * Time.deltaTime);
            } else if (movingToButton) {
                move = false;
                touchController.stopMoving ();
                playerAnimator.SetBool ("Walk", false);
                movingToButton = false;
            } else {
                playerAnimator.SetBool ("Walk", false);
            }
        }
    }

    public void setEnable(bool value) {
        enabled = value;
    }
   
    /// <summary>
    /// Only x and z are taken; y stays at the height from the last click or from Start.
    /// </summary>
    public void doMovement (Vector3 itemPosition, bool needsReturnWhenTouchAgain) {
        movingToButton = true;
        destinationPosition.x = itemPosition.x;
        destinationPosition.z = itemPosition.z;
        buttonNeedsReturnWhenTouchAgain = needsReturnWhenTouchAgain;
    }

    /// <summary>
    /// Clears the destination and pauses click handling for one second before waitToEnable turns it
    /// back on.
    /// </summary>
    public void stopMovement() {
        playerAnimator.SetBool ("Walk", false);
        enabled = false;
        destinationPosition = transform.position;
        StartCoroutine (waitToEnable ());
    }

    IEnumerator waitToEnable() {
        yield return new WaitForSeconds (1f);
        enabled = true;
    }
}
