/*
 * Keeps the round's points on this object's Text and shows each point as a carrot in the boat. At
 * the end it writes the total to both result texts and adds it to the saved coins.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoatGameScore : MonoBehaviour {

    public Text finalPanelText, finalPanelText1;
    private BoatGameCarrotsPicked carrotsInBoat;
    private Text text;
    private int score;

    // Use this for initialization
    void Start () {
        carrotsInBoat = FindObjectOfType<BoatGameCarrotsPicked> ();
        text = gameObject.GetComponent<Text> ();
        score = 0;
        text.text = score.ToString ();
    }

    public void add() {
        carrotsInBoat.add ();
        score++;
        text.text = score.ToString ();
    }

    public void updateToTotal() {
        finalPanelText.text = score.ToString ();
        finalPanelText1.text = score.ToString ();
        // Gives one coin per point; CoinsScript.add also saves the new balance.
        FindObjectOfType<CoinsScript> ().add(score);
    }
}
