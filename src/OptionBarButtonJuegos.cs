/*
 * Toggles its option bar and, unlike OptionBarButton, leaves player movement alone.
 */
using UnityEngine;

public class OptionBarButtonJuegos : MonoBehaviour {

    public OptionBar bar;

    void OnMouseDown() {
        bar.buttonPress();
    }
}
