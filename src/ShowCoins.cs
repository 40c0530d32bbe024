/*
 * Writes the saved coin total into this object's Text at Start and on each updateCoins call. It
 * reads PlayerPrefs, not CoinsScript.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowCoins : MonoBehaviour {

    // Use this for initialization
    void Start () {
        updateCoins ();
    }

    public void updateCoins() {
        gameObject.GetComponent<Text> ().text = PlayerPrefs.GetInt ("Coins", 0).ToString ();
    }
}
