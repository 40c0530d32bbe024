/*
 * Buys a skin when the object is clicked. With enough coins it deducts the price, stores skinName
 * under the Skin key, tells every PlayerSkin in the scene to reapply its texture and refreshes the
 * coin display. Otherwise it shows the price on a sign for two seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerSkinBuyButton : MonoBehaviour {
	public string skinName;
	public int price;
	public GameObject notEnoughtMoneySign;
	public Text notEnoughtMoneyText;
	ShowCoins Show;

	private CoinsScript coins;

	void Start () {
		Show = FindObjectOfType<ShowCoins> ();
		coins = FindObjectOfType<CoinsScript> ();
	}

	void OnMouseDown () {
		if (enoughMoney ()) {
			buy ();
			Show.updateCoins ();
		}
		else
		{
			notEnoughtMoneyText.text = price.ToString();
			notEnoughtMoneySign.SetActive (true);
			StartCoroutine (retardToDesactivate(notEnoughtMoneySign, 2f));
		}
	}

	private IEnumerator retardToDesactivate(GameObject obj, float retard) {
		yield return new WaitForSeconds (retard);
		obj.SetActive (false);
	}

	private bool enoughMoney() {
		// A balance equal to the price is enough.
		if (coins.amount () >= price)
			return true;
		return false;
	}

	private void buy() {
		coins.substract (price);
		PlayerPrefs.SetString ("Skin", skinName);
		PlayerSkin[] skins = FindObjectsOfType<PlayerSkin> ();
		foreach (PlayerSkin skin in skins)
			skin.applyTexture ();
	}
}
