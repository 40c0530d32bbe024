/*
 * Eating spot with a set of carrot objects. Clicking it sends the player here through
 * TouchController. On arrival it locks movement and plays the pick animation, and after 2 seconds
 * it hides one uneaten carrot, charges the bar by 17 and plays the eating sound. It then unlocks
 * movement and raises the level bar. Eaten indexes are kept in alreadyPickCarrots, and while that
 * list is not empty and no eating is running, one of them reappears every regenerateTime seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ButtonEat : GenericButton {

    public float regenerateTime = 60f;
    public GameObject[] carrots;
    public UtilityBar bar;
    private LevelBar level;
    private TouchController touchController;
    private Animator playerAnimator;
    private MoveOnMouseClick mouseClick;
    public AudioClip comer;
    /// <summary>
    /// Indexes into carrots of the currently hidden ones, newest first; an empty array means every
    /// carrot is shown.
    /// </summary>
    private int[] alreadyPickCarrots;
    private float counter;
    private bool eating;

    // Use this for initialization
    void Start () {
        level = FindObjectOfType<LevelBar> ();
        mouseClick = FindObjectOfType<MoveOnMouseClick> ();
        touchController = FindObjectOfType<TouchController>();
        playerAnimator = GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>();
        alreadyPickCarrots = new int[0];
        counter = regenerateTime;
    }

    private int hashPick = Animator.StringToHash("Base Layer.Pick");

    void OnMouseDown() {
        // Passing false means MoveOnMouseClick will not report this spot's playerStartsMoving when
        // the player walks away.
        touchController.buttonPressed (gameObject.transform.position, this, false);
    }

    // Update is called once per frame
    void Update () {
        if (alreadyPickCarrots.Length > 0) {
            counter -= Time.deltaTime;
            // During eating the counter stays below zero, so regeneration waits for the coroutine
            // to end and the list is not changed under it.
            if (counter < 0 && !eating) {
                counter = regenerateTime;
                regenerateCarrot ();
            }
        }
    }

    void regenerateCarrot() {
        // Picks one hidden index at random and copies the others into an array one shorter, moving
        // entries after the match down by one; e.g. [4,1,3] with regenerate 1 gives [4,3].
        int regenerate = alreadyPickCarrots [Random.Range (0, alreadyPickCarrots.Length)];
        int[] newArray = new int[alreadyPickCarrots.Length - 1];
        bool found = false;
        for (int i = 0; i < alreadyPickCarrots.Length; i++) {
            if (alreadyPickCarrots[i] == regenerate) {
                found = true;
            } else if (found) {
                newArray [i - 1] = alreadyPickCarrots [i];
            } else {
                newArray [i] = alreadyPickCarrots [i];
            }
        }
        alreadyPickCarrots = newArray;
        carrots [regenerate].SetActive (true);
    }
    
    public override void reachButtonPosition() {
        eating = true;
        mouseClick.setEnable (false);
        StartCoroutine(eatingAnimation ());
    }

    IEnumerator eatingAnimation() {
        // When every carrot is already eaten, the animation and the charge are skipped, but
        // movement is still re-enabled and the level still rises.
        if (alreadyPickCarrots.Length != carrots.Length) {
            int carrot = chooseRandomCarrot ();
            playerAnimator.SetTrigger ("Pick");
            yield return new WaitForSeconds (2f);
            carrots [carrot].SetActive (false);
            bar.chargeBar (17f);
            FindObjectOfType<SoundController>().playSound(comer, gameObject.transform.position);
        }
        mouseClick.setEnable(true);
        eating = false;
        level.increseLevel ();
    }

    /// <summary>
    /// Draws until it finds an index not yet in the list, then prepends it. A free index must
    /// exist, which eatingAnimation checks first; otherwise the loop would never end.
    /// </summary>
    int chooseRandomCarrot() {
        int random = Random.Range (0, carrots.Length);
        if (alreadyPickCarrots.Length == 0) {
            alreadyPickCarrots = new int[1];
            alreadyPickCarrots [0] = random;
            return random;
        }
        while (isInArray(random, alreadyPickCarrots)) {
            random = Random.Range (0, carrots.Length);
        }
        int[] newArray = new int[alreadyPickCarrots.Length + 1];
        newArray [0] = random;
        for (int i = 1; i < newArray.Length; i++) {
            newArray [i] = alreadyPickCarrots [i - 1];
        }
        alreadyPickCarrots = newArray;
        return random;
    }

    /// <summary>
    /// Linear scan; returns false for an empty array.
    /// </summary>
    static bool isInArray(int index, int[] array) {
        foreach(int element in array) {
            if (element == index) {
                return true;
            }
        }
        return false;
    }

    public override void playerStartsMoving() {
    }
}
