/*
 * Shows picked carrots in the boat by activating the preassigned carrotsInBoat objects one at a
 * time in array order. All of them start hidden.
 */
using UnityEngine;

public class BoatGameCarrotsPicked : MonoBehaviour {

    public GameObject[] carrotsInBoat;
    private int carrotsPicked;

    // Use this for initialization
    void Start () {
        carrotsPicked = 0;
        clear ();
    }

    void clear() {
        foreach (GameObject carrot in carrotsInBoat) {
            carrot.SetActive (false);
        }
    }

    public void add() {
        // Once every slot is shown, further calls do nothing, so the index never passes the array
        // end; e.g. with 3 slots the fourth call is ignored.
        if (carrotsPicked != carrotsInBoat.Length) {
            carrotsInBoat [carrotsPicked].SetActive (true);
            carrotsPicked ++;
        }
    }
}
