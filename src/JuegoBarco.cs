using UnityEngine;

public class JuegoBarco : MonoBehaviour {



	void OnMouseUp()
    {
		UtilityBar[] utilities = (UtilityBar[])FindObjectsOfType (typeof(UtilityBar));

        Application.LoadLevel("JuegoBarco");

	}
}
