/*
 * Handles the player's collisions in the minigame. Touching a GoodObstacle removes it, adds a
 * point and plays the coin clip. Touching a BadObstacle hides the plane, plays the lose clip and
 * ends the round.
 */
using UnityEngine;

public class PlanePlayerScript : MonoBehaviour {
	public GameObject LoosePanel;
	public GameObject Avion;
	public AudioClip coin;
	public AudioClip lose;
	private int puntos;
	private PlaneGameScore score;

	void Start () {
		score = FindObjectOfType<PlaneGameScore> ();
	}

	void OnTriggerEnter(Collider col){
		if (col.tag.Equals ("GoodObstacle")) {
			Destroy(col.gameObject);
			score.add ();
			FindObjectOfType<SoundController>().playSound(coin, gameObject.transform.position);
		} else if (col.tag.Equals ("BadObstacle")) {
			gameFinish ();
			Avion.SetActive (false);
			FindObjectOfType<SoundController>().playSound(lose, gameObject.transform.position);
		}
	}

	/// <summary>
	/// Ends the round on timeout and on a crash: it stops the timer, the swipe input, spawning and
	/// item movement, pays out the score, and shows the lose panel.
	/// </summary>
	public void gameFinish() {
		FindObjectOfType<PlaneGameTimeController> ().gameFinish ();
		gameObject.GetComponent<PlanePlayerMovement> ().enabled = false;
		score.updateToTotal ();
		PlaneObjectMovementToPlayer.finish ();
		PlaneObstacleGenerator.stopCreation ();
		LoosePanel.SetActive (true);
	}
}
