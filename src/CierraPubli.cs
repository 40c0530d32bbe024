/*
 * Hides the Publicidad object when this object is clicked.
 */
using UnityEngine;

public class CierraPubli : MonoBehaviour {

	public GameObject Publicidad;
	// Use this for initialization
	void Start () {
	
	}

	void OnMouseDown()
	{
	
		Publicidad.SetActive (false);
	}

}
