/*
 * Hides the NoInternet object when this object is clicked.
 */
using UnityEngine;

public class CerrarNoInternet : MonoBehaviour {
	public GameObject NoInternet;	

	// Use this for initialization
	void Start () {
	
	}

	void OnMouseDown()
	{
		NoInternet.SetActive (false);
	}
	
}
