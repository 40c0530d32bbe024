/*
 * Relays between tappable spots and the player mover. A spot's click stores the target, the spot
 * and its return flag, and the next OnPreCull hands the target to MoveOnMouseClick.
 * MoveOnMouseClick then calls stopMoving on arrival, or playerStartsMoving when walking off, and
 * both go to the last pressed spot. Only the latest press is kept.
 */
using UnityEngine;

public class TouchController : MonoBehaviour {

    private MoveOnMouseClick clickRequest;
    private GenericButton pressButton;
    private bool buttonHasBeenPressed;
    private Vector3 itemPosition;
    private bool needsReturnWhenTouchAgain;

    // Use this for initialization
    void Start () {
        clickRequest = FindObjectOfType<MoveOnMouseClick>();
        buttonHasBeenPressed = false;
    }

    public void buttonPressed (Vector3 position, GenericButton pressButton, bool needsReturnWhenTouchAgain) {
        buttonHasBeenPressed = true;
        itemPosition = position;
        this.pressButton = pressButton;
        this.needsReturnWhenTouchAgain = needsReturnWhenTouchAgain;
    }

    /// <summary>
    /// Unity calls OnPreCull only on scripts attached to a camera, after the frame's Update calls,
    /// so the spot target overrides the plain click destination set during that same click.
    /// </summary>
    private void OnPreCull()
    {
        if (buttonHasBeenPressed) {
            clickRequest.doMovement(itemPosition, needsReturnWhenTouchAgain);
            buttonHasBeenPressed = false;
        }
    }

    public void stopMoving() {
        // Reaches whichever spot was pressed last; MoveOnMouseClick calls this only after a
        // doMovement.
        pressButton.reachButtonPosition ();
    }

    public void playerStartsMoving() {
        pressButton.playerStartsMoving ();
    }
}
