/*
 * Daily chest. At Start it reads ChestLastDate, saved as "dd/MM/yy-flag", and decides whether to
 * show the chest today. A click sends the player to just in front of it. On arrival movement is
 * locked, the lid swings open and the player jumps, and after the wait the chest is destroyed and
 * chestTimesCreated * 10 coins are added. Opening also sets the flag to 1, so the chest stays
 * hidden for the rest of that day.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChestScript : GenericButton {

    public GameObject chestCover;
    public AudioClip openchest;

    private TouchController touchController;
    private MoveOnMouseClick mouseClick;
    private Animator playerAnimator;
    private int chestTimesCreated;
    private bool animationInProgress;
    private Vector3 chestCoverRotation;

    // Use this for initialization
    void Start () {
        mouseClick = FindObjectOfType<MoveOnMouseClick> ();
        touchController = FindObjectOfType<TouchController>();
        playerAnimator = GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>();
        // Defaults to 1 when nothing is saved.
        chestTimesCreated = PlayerPrefs.GetInt ("ChestTimesCreated", 1);
        chestCoverRotation = chestCover.transform.rotation.eulerAngles;
        animationInProgress = false;
        enableIfDayChange ();
    }

    void OnMouseDown() {
        Vector3 position = transform.position;
        // The target is one unit toward negative z from the chest.
        position.z = position.z - 1;
        touchController.buttonPressed (position, this, false);
        // This clip plays on click straight through AudioSource, so SoundController's enabled
        // groups are not checked.
        AudioSource.PlayClipAtPoint(openchest, gameObject.transform.position);
    }

    public override void reachButtonPosition() {
        animationInProgress = true;
        mouseClick.setEnable (false);
        StartCoroutine (chestAnimation ());
        // The counter cycles: 5 resets to 0, and the pre-increment saves the new value. Starting
        // from 1, openings give rewards of 20, 30, 40, 50, then 10, 20 and so on. StartCoroutine
        // runs only up to the first yield, so the reward at the end uses this updated value.
        if (chestTimesCreated == 5) {
            chestTimesCreated = 0;
        }
        PlayerPrefs.SetInt ("ChestTimesCreated", ++ chestTimesCreated);
        // Keeps the saved day and marks it "-1", opened today; when nothing is saved it writes
        // nothing.
        string[] date = PlayerPrefs.GetString ("ChestLastDate", string.Empty).Split (new char[] { '-' });
        if (!date[0].Equals(string.Empty)) {
            PlayerPrefs.SetString ("ChestLastDate", date[0] + "-1");
        }
    }

    IEnumerator chestAnimation() {
        // Turns the lid 2 degrees about x per step, at most one step per frame, until x reaches
        // -180; starting from 0 that is 90 steps.
        while (chestCoverRotation.x > -180)
        {
            chestCoverRotation.x -= 2;
            chestCover.transform.rotation = Quaternion.Euler (chestCoverRotation);
            yield return new WaitForSeconds (0.01f);
        }
        playerAnimator.SetTrigger ("Jump");
        yield return new WaitForSeconds (2.3f);
        mouseClick.setEnable (true);
        animationInProgress = false;
        // Destroy takes effect at the end of the frame, so the coin lines below still run.
        Destroy (gameObject);
        FindObjectOfType<CoinsScript> ().add (chestTimesCreated * 10);
        FindObjectOfType<ShowCoins> ().updateCoins ();
    }

    public override void playerStartsMoving() {
    }

    void enableIfDayChange() {
        // Invariant culture keeps the day/month/two-digit-year form the same on any device.
        string today = System.DateTime.Now.ToString ("dd/MM/yy", System.Globalization.CultureInfo.InvariantCulture);
        string[] date = PlayerPrefs.GetString ("ChestLastDate", string.Empty).Split (new char[] { '-' });
        // Splitting an empty string gives one empty entry, meaning nothing is saved: show the
        // chest and record today with flag 0.
        if (date[0].Equals(string.Empty)) {
            gameObject.SetActive(true);
            PlayerPrefs.SetString ("ChestLastDate", today + "-0");
        } else {
            string myDate = date [0];
            // Same day and not yet opened: show it again.
            if (today.Equals(myDate)) {
                if (date.Length > 0 && date [1].Equals ("0")) {
                    gameObject.SetActive (true);
                    PlayerPrefs.SetString ("ChestLastDate", today + "-0");
                    return;
                }
            }
            // Parses the day, month and year of both strings, then compares year, month and day.
            // Any difference is a new day, which shows the chest and resets the flag. An exact
            // match means it was opened today, so the chest is hidden.
            int[] actualTimes = new int[3];
            int[] recordedTimes = new int[3];
            for (int i = 0; i < 3; i ++) {
                actualTimes [i] = int.Parse (today.Split (new char[] { '/' }) [i]);
                recordedTimes [i] = int.Parse (myDate.Split (new char[] { '/' }) [i]);
            }
            if (actualTimes [2] == recordedTimes [2]) {
                if (actualTimes [1] == recordedTimes [1]) {
                    if (actualTimes [0] == recordedTimes [0]) {
                        gameObject.SetActive (false);
                    } else {
                        gameObject.SetActive (true);
                        PlayerPrefs.SetString ("ChestLastDate", today + "-0");
                    }
                } else {
                    gameObject.SetActive (true);
                    PlayerPrefs.SetString ("ChestLastDate", today + "-0");
                }
            } else {
                gameObject.SetActive (true);
                PlayerPrefs.SetString ("ChestLastDate", today + "-0");
            }
        }
    }
}
