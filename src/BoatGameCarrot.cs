/*
 * Falling carrot: clicking it adds one point through BoatGameScore, plays the coin clip through
 * SoundController and destroys it. Below y = -7 it is destroyed without scoring.
 */
using UnityEngine;

public class BoatGameCarrot : MonoBehaviour {

    private BoatGameScore score;
    public AudioClip coin;

    // Use this for initialization
    void Start () {
        score = FindObjectOfType<BoatGameScore> ();
    }

    void OnMouseDown() {
        score.add ();
        FindObjectOfType<SoundController>().playSound(coin, gameObject.transform.position);
        Destroy (gameObject);
    }

    // Update is called once per frame
    void Update () {
        if (transform.position.y < -7) {
            Destroy (gameObject);
        }
    }
}
