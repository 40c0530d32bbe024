/*
 * Releasing the mouse over this object's collider loads the Shop scene.
 */
using UnityEngine;

public class Shop : MonoBehaviour {

	void OnMouseUp()
	{
		
		Application.LoadLevel("Shop");
		
		
	}
}
