/*
 * Fills this object's Text with the saved player name, or an empty string when none was saved.
 */
using UnityEngine;
using UnityEngine.UI;

public class NameScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
        gameObject.GetComponent<Text> ().text = PlayerPrefs.GetString ("Name", string.Empty);
    }
}
