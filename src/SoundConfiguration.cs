/*
 * One sound group: AudioSources plus the clip names the group covers. At Start it is switched on
 * or off from the PlayerPrefs key held in name, on by default. enable and disable switch the
 * sources and the group flag together.
 */
using UnityEngine;

public class SoundConfiguration : MonoBehaviour {

    public AudioSource[] soundsComponents;
    public string[] soundNames;
    public string name;
    private bool enabled;

	// Use this for initialization
	void Start () {
        if (PlayerPrefs.GetInt(name, 1) == 1) {
            enable ();
        } else {
            disable ();
        }
	}

    public void enable() {
        foreach (AudioSource audio in soundsComponents) {
            audio.enabled = true;
        }
        enabled = true;
    }

    public void disable() {
        foreach (AudioSource audio in soundsComponents) {
            audio.enabled = false;
        }
        enabled = false;
    }

    /// <summary>
    /// True only while the group is on and name appears in soundNames.
    /// </summary>
    public bool isSoundEnabled(string name) {
        if (!enabled)
            return false;
        bool enable = false;
        foreach (string sound in soundNames) {
            if (sound.Equals (name)) {
                enable = true;
            }
        }
        return enable;
    }
}
