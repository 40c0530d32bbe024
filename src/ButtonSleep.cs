/*
 * Bed spot: clicking it sends the player to the fixed point x = -14, z = -16.5. On arrival the
 * player is set to the identity rotation, the Sleep animation starts and the bar's own handling is
 * switched off. The bar is then charged every frame until the player walks off, when
 * playerStartsMoving ends sleep and switches the bar back on.
 */
using UnityEngine;

public class ButtonSleep : GenericButton {

    public UtilityBar bar;
    private LevelBar level;
    private TouchController touchController;
    private Animator playerAnimator;
    private bool sleeping;
    public AudioClip dormir;

    // Use this for initialization
    void Start () {
        level = FindObjectOfType<LevelBar> ();
        touchController = FindObjectOfType<TouchController>();
        playerAnimator = GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>();
    }

    void OnMouseDown() {
        Vector3 position = transform.position;
        position.x = -14;
        position.z = -16.5f;
        // Passing true makes MoveOnMouseClick call playerStartsMoving on walking frames, which
        // ends sleep.
        touchController.buttonPressed (position, this, true);
    }

    // Update is called once per frame
    void Update () {
        if (sleeping) {
            // Charges 10 units per second; e.g. a 0.1 s frame adds 1.
            bar.chargeBar (Time.deltaTime * 20 / 2f);
        }
    }

    public override void reachButtonPosition() {
        FindObjectOfType<SoundController>().playSound(dormir, gameObject.transform.position);
        playerAnimator.gameObject.transform.rotation = new Quaternion (0, 0, 0, 1);
        playerAnimator.SetBool ("Sleep", true);
        bar.setEnable (false);
        sleeping = true;
        level.increseLevel ();
    }

    public override void playerStartsMoving() {
        sleeping = false;
        bar.setEnable (true);
    }
}
