/*
 * Plays one-shot clips only when at least one sound group allows the clip's name. The groups are
 * collected once at Start, so any created later are not consulted.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

    private SoundConfiguration[] soundsClases;

	// Use this for initialization
	void Start () {
        soundsClases = FindObjectsOfType<SoundConfiguration> ();
	}
	
	public void playSound(AudioClip audio, Vector3 position) {
        if (isSoundEnabled (audio.name)) {
            AudioSource.PlayClipAtPoint (audio, position);
        }
    }

    /// <summary>
    /// True if any group is on and lists the name; false when there are no groups.
    /// </summary>
    private bool isSoundEnabled(string name) {
        bool enabled = false;
        foreach (SoundConfiguration sound in soundsClases) {
            if (sound.isSoundEnabled (name)) {
                enabled = true;
            }
        }
        return enabled;
    }
}
