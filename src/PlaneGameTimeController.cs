/*
 * Counts gameTime seconds down on its own Text and asks PlanePlayerScript to end the round once
 * time runs out. That call comes back through gameFinish, which freezes the countdown.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlaneGameTimeController : MonoBehaviour {
	public float gameTime = 60;
	private PlanePlayerScript playerScript;
	private Text timeText;
	private float timer;
	private bool finish;

	// Use this for initialization
	void Start () {
		timeText = gameObject.GetComponent<Text> ();
		playerScript = FindObjectOfType<PlanePlayerScript> ();
		timer = gameTime;
		finish = false;

	}
	
	// Update is called once per frame
	void Update () {
		if (!finish) {
			timer -= Time.deltaTime;
			if (timer < 0) {
				playerScript.gameFinish();
			}
			// The cast truncates, so 0.7 seconds left shows as 0.
			timeText.text = ((int) timer).ToString();
		}
	}

	public void gameFinish() {
		finish = true;
	}
}
