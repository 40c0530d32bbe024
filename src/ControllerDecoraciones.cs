/*
 * Shows decoracionActivos at scene start only when idDecoration is among the bought decorations
 * stored in PlayerPrefs.
 */
using UnityEngine;

public class ControllerDecoraciones : MonoBehaviour {

	public string idDecoration;
	public GameObject decoracionActivos;
	// Use this for initialization
	void Start () {
		if (yaLoTengo ()) {
			decoracionActivos.SetActive (true);
		} else {
			decoracionActivos.SetActive (false);
		}
	}

	bool yaLoTengo(){
		string decoracionesComprados = PlayerPrefs.GetString ("decoracionYaComprados", string.Empty);
		// The saved value is a list of ids separated by '|'. Ids must match whole and with the
		// same case, so in "a|bc" the id bc is found but b is not.
		string[] yaComprados = decoracionesComprados.Split ('|');

		bool yaComprado = false;
		foreach (string idYaComprados in yaComprados) {
			if(idYaComprados.Equals(idDecoration)){
				yaComprado=true;
			}
		}

		return yaComprado;
	}

	// Update is called once per frame
	void Update () {
	
	}
}
