/*
 * Counts the items collected in the minigame on the Text of the same object. At the end of a round
 * it copies the count to both final-panel texts and adds it as coins.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlaneGameScore : MonoBehaviour {
	public Text finalPanelText;
	public Text finalPanelText1;
	
	private Text text;
	private int score;

	void Start () {
		text =gameObject.GetComponent<Text>();
		score = 0;
		text.text = score.ToString ();
	}

	public void add() {
		score++;
		text.text = score.ToString ();
	}

	public void updateToTotal() {
		finalPanelText.text = score.ToString ();
		finalPanelText1.text = score.ToString ();
		FindObjectOfType<CoinsScript> ().add (score);
	}
}
