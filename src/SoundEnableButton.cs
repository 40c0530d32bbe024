/*
 * Toggle for one sound group. It restores its state from the PlayerPrefs key name, on by default.
 * Each click stops player movement and flips the state, updating the group, the disable icon and
 * the saved 1 or 0.
 */
using UnityEngine;

public class SoundEnableButton : MonoBehaviour {
    public string name;
    public GameObject disableIcon;
    public SoundConfiguration sound;
    private bool enabled;

    // Use this for initialization
    void Start () {
        if (PlayerPrefs.GetInt(name, 1) == 1) {
            enable ();
        } else {
            disable ();
        }
    }

    void OnMouseDown () {
        FindObjectOfType<MoveOnMouseClick> ().stopMovement ();
        if (enabled) {
            disable ();
        } else {
            enable ();
        }
    }

    private void enable () {
        enabled = true;
        sound.enable ();
        disableIcon.SetActive (false);
        PlayerPrefs.SetInt (name, 1);
    }

    private void disable () {
        enabled = false;
        sound.disable ();
        disableIcon.SetActive (true);
        PlayerPrefs.SetInt (name, 0);
    }
}
