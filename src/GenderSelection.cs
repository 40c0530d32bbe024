/*
 * Skin choice button: saves its skinName through CharacterProperties, then has PlayerSkin reapply
 * the saved skin so the change shows at once.
 */
using UnityEngine;

public class GenderSelection : MonoBehaviour {

    public string skinName;
    private CharacterProperties properties;

    // Use this for initialization
    void Start () {
        properties = FindObjectOfType<CharacterProperties> ();
    }

    void OnMouseDown () {
        properties.saveSkin (skinName);
        FindObjectOfType<PlayerSkin> ().applyTexture ();
    }
}
