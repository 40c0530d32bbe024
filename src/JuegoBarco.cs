/*
 * Releasing the mouse over this object's collider loads the JuegoBarco scene.
 */
using UnityEngine;

public class JuegoBarco : MonoBehaviour {



	void OnMouseUp()
    {
        Application.LoadLevel("JuegoBarco");

	}
}
