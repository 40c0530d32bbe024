/*
 * Each time the object is enabled, its scale restarts at min, grows by velocity per step (at most
 * one step per frame), then snaps to max. velocity must be positive for the loop to end; e.g. min
 * 0, max 1, velocity 0.25 takes four steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GrowingAnimation : MonoBehaviour {

    public float min, max, velocity;
    private Vector3 scale;

    private void OnEnable() {
        transform.localScale = new Vector3(min, min, min);
        StartCoroutine(grow());
    }

	IEnumerator grow () {
        float scale = min;
        while (scale < max) {
            scale += velocity;
            yield return new WaitForSeconds(0.001f);
            transform.localScale = new Vector3(scale, scale, scale);
        }
        transform.localScale = new Vector3(max, max, max);
    }
}
