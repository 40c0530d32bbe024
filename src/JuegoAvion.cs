/*
 * Releasing the mouse over this object's collider loads the JuegoAvion scene.
 */
using UnityEngine;

public class JuegoAvion : MonoBehaviour {

	void OnMouseUp()
    {
        Application.LoadLevel("JuegoAvion");

	}
}
