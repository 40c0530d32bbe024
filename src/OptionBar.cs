/*
 * Sliding option panel: buttonPress toggles it between hidden and visible by stepping anchorMax y
 * between hiddenPosition and visiblePosition by velocity. objectsToShow appear only after a show
 * finishes and vanish before a hide starts. isMoving blocks presses while a slide runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OptionBar : MonoBehaviour {

    public float hiddenPosition = -1f, visiblePosition = 1f, velocity;
    public GameObject[] objectsToShow;
    private bool isHidden;
    private bool isMoving;
    private RectTransform recTransform;

	// Use this for initialization
	void Start () {
        isHidden = true;
        isMoving = false;
        recTransform = gameObject.GetComponent<RectTransform> ();
        recTransform.anchorMax = new Vector2 (1, hiddenPosition);
    }

    public void buttonPress() {
        // Presses during a slide are ignored, so show and hide never run together.
        if (!isMoving) {
            if (isHidden) {
                isMoving = true;
                isHidden = false;
                StartCoroutine (show ());
            } else {
                isMoving = true;
                StartCoroutine (hide ());
                // isHidden flips at once, before the slide finishes.
                isHidden = true;
            }
        }
    }

    IEnumerator show() {
        float scale = hiddenPosition;
        // Steps at most once per frame and then snaps to the exact end; e.g. -1 to 1 with velocity
        // 0.5 takes four steps. velocity must be positive for either loop to end.
        while (scale < visiblePosition) {
            scale += velocity;
            yield return new WaitForSeconds (0.01f);
            recTransform.anchorMax = new Vector2 (1, scale);
        }
        recTransform.anchorMax = new Vector2 (1, visiblePosition);
        foreach (GameObject obj in objectsToShow) {
            obj.SetActive (true);
        }
        isMoving = false;
    }

    IEnumerator hide() {
        foreach (GameObject obj in objectsToShow) {
            obj.SetActive (false);
        }
        float scale = visiblePosition;
        while (scale > hiddenPosition) {
            scale -= velocity;
            yield return new WaitForSeconds (0.01f);
            recTransform.anchorMax = new Vector2 (1, scale);
        }
        recTransform.anchorMax = new Vector2 (1, hiddenPosition);
        isMoving = false;
    }

}
