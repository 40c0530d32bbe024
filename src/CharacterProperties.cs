/*
 * Character setup screen: saves the chosen skin name, and on click saves the typed name and loads
 * the "Juego" scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterProperties : MonoBehaviour {

    public InputField nameField;

    public void saveSkin(string skinName) {
        PlayerPrefs.SetString ("Skin", skinName);
    }

    void OnMouseDown() {
        PlayerPrefs.SetString ("Name", nameField.text);
        Application.LoadLevel ("Juego");
    }
}
