/*
 * Applies the saved skin. At Start it plays the "Iddle" state, then sets as this renderer's main
 * texture the entry of textures whose name equals the "Skin" preference. Every call also fires the
 * player's Jump trigger.
 */
using UnityEngine;

public class PlayerSkin : MonoBehaviour {

    public Texture[] textures;
    private Animator playerAnimator;

    // Use this for initialization
    void Start () {
        playerAnimator = GameObject.FindGameObjectWithTag ("Player").GetComponent<Animator>();
        playerAnimator.Play ("Iddle");
        applyTexture ();
    }
	
    public void applyTexture() {
        string textureName = PlayerPrefs.GetString ("Skin", string.Empty);
        SkinnedMeshRenderer myRenderer = gameObject.GetComponent<SkinnedMeshRenderer>();
        playerAnimator.SetTrigger ("Jump");
        // With no saved skin, or no name match, the current texture stays; if names repeat, the
        // last match wins.
        if (!textureName.Equals(string.Empty)) {
            foreach (Texture texture in textures) {
                if (texture.name.Equals (textureName)) {
                    myRenderer.material.mainTexture = texture;
                }
            }
        }
    }

}
