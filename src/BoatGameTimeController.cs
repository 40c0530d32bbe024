/*
 * Counts down gameTime seconds on this object's Text and asks BoatGameController to finish once
 * the timer drops below zero. That controller calls gameFinish back, which stops the countdown.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoatGameTimeController : MonoBehaviour {

    public float gameTime = 60f;
    private BoatGameController gameController;
    private Text timeText;
    private float timer;
    private bool finish;

    // Use this for initialization
    void Start () {
        timeText = gameObject.GetComponent<Text> ();
        gameController = FindObjectOfType<BoatGameController> ();
        timer = gameTime;
        finish = false;
    }

    // Update is called once per frame
    void Update () {
        if (!finish) {
            timer -= Time.deltaTime;
            if (timer < 0) {
                // finish calls gameFinish in the same call, so the flag is set before the next
                // frame and finish is requested once.
                gameController.finish ();
            }
            // The int cast truncates toward zero, so 59.7 shows 59 and a final -0.02 shows 0.
            timeText.text = ((int)timer).ToString ();
        }
    }

    public void gameFinish() {
        finish = true;
    }
}
