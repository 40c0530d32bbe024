/*
 * Holds the coin balance loaded from PlayerPrefs "Coins" at Start and saves it after each add or
 * substract. substract has no lower bound, so the balance can go below zero.
 */
using UnityEngine;

public class CoinsScript : MonoBehaviour {

    private int coins;

    // Use this for initialization
    void Start () {
        coins = PlayerPrefs.GetInt ("Coins", 0);
    }

    public int amount() {
        return coins;
    }

    public void substract(int number) {
        coins -= number;
        PlayerPrefs.SetInt ("Coins", coins);
    }

    public void add(int number) {
        coins += number;
        PlayerPrefs.SetInt ("Coins", coins);
    }

}
