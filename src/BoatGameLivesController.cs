/*
 * Tracks lives as a row of images and empties them from the last index toward the first. Emptying
 * index 0 ends the round through BoatGameController.finish.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoatGameLivesController : MonoBehaviour {

    public Image[] orderLives;
    public Sprite fullLive, emptyLive;
    private int counter;

    // Use this for initialization
    void Start () {
        // counter is the index of the next life to lose, starting at the last image; e.g. 3 images
        // give counter 2.
        counter = orderLives.Length - 1;
        foreach (Image lives in orderLives) {
            lives.sprite = fullLive;
        }
    }

    public void disconunt() {
        if (counter == 0) {
            orderLives[counter].sprite = emptyLive;
            FindObjectOfType<BoatGameController>().finish ();
        } else {
            orderLives[counter].sprite = emptyLive;
            counter--;
        }
    }
}
