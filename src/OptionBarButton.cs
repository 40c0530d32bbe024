/*
 * Stops the player's click movement for a second, then toggles the option bar.
 */
using UnityEngine;

public class OptionBarButton : MonoBehaviour {

    public OptionBar bar;

    void OnMouseDown() {
        FindObjectOfType<MoveOnMouseClick>().stopMovement();
        bar.buttonPress();
    }
}
