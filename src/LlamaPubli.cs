/*
 * Pressing the mouse on this object activates the assigned Publicidad object.
 */
using UnityEngine;

public class LlamaPubli : MonoBehaviour {

	public GameObject Publicidad;

	void OnMouseDown () 
	{
		Publicidad.SetActive (true);
	}
	}
