/*
 * Falling bomb: clicking it costs one life through the lives controller, plays its clip at the
 * bomb's position and destroys it. A bomb that falls below y = -7 is destroyed without effect.
 */
using UnityEngine;

public class BoatGameBomb : MonoBehaviour {

    private BoatGameLivesController lives;
    public AudioClip bomb;

    // Use this for initialization
    void Start () {
        lives = FindObjectOfType<BoatGameLivesController> ();
    }

    private void OnMouseDown() {
        lives.disconunt ();
        FindObjectOfType<SoundController>().playSound(bomb, gameObject.transform.position);
        Destroy (gameObject);
    }

    // Update is called once per frame
    void Update () {
        if (transform.position.y < -7) {
            Destroy (gameObject);
        }
    }
}
