/*
 * Ends a boat round: stops spawning, copies the score to the result texts and coins, freezes the
 * countdown, then shows the result panel.
 */
using UnityEngine;

public class BoatGameController : MonoBehaviour {

    public GameObject panel;
    private BoatGameScore score;
    private BoatGameTimeController timeController;

    // Use this for initialization
    void Start () {
        score = FindObjectOfType<BoatGameScore> ();
        timeController = FindObjectOfType<BoatGameTimeController> ();
    }

    public void finish() {
        // An active panel marks a finished round, so later calls from the timer or the lives
        // controller return at once.
        if (panel.activeSelf) return;
        FindObjectOfType<BoatObjectGenerator> ().disabled ();
        score.updateToTotal ();
        timeController.gameFinish ();
        panel.SetActive (true);
    }

}
