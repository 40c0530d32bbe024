/*
 * Acts as one buyable decoration item in the shop. Ownership is kept in PlayerPrefs under
 * decoracionYaComprados as ids joined by '|'. Start checks it to mark the item as bought. A click
 * then either buys the item (deducting price through CoinsScript, appending the id, and loading
 * Juego with the loading screen) or flashes a not-enough-money sign for two seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using UnityEngine.Advertisements;

public class ShopComprasDecoration : MonoBehaviour {


	public string idDecoration;
	public int price;
	/// <summary>
	/// True once the item is owned; clicks then load Juego without charging.
	/// </summary>
	private bool grisar;
	private static int coinsGuardadas;
	private CoinsScript coins;
	public GameObject notEnoughtMoneySign;
	public GameObject Comprado;
	public GameObject PrecioComprado; 
	public Text notEnoughtMoneyText;



	// Use this for initialization
	void Start () {
		coins = FindObjectOfType<CoinsScript> ();

		notEnoughtMoneySign.SetActive(false);
		grisar=false;
		if (yaLoTengo()) {
            PrecioComprado.SetActive(false);
            Comprado.SetActive(true);
            grisar = true; 
            
        }
	}

	IEnumerator retardToDesactivate(GameObject obj, float retard){
		
		yield return new WaitForSeconds (retard);

		obj.SetActive(false);
	}

	void OnMouseDown()
    {
		coinsGuardadas = PlayerPrefs.GetInt("Coins", 0);
		if (!grisar) {
			// Requires more coins than the price, so with 100 coins an item priced 100 is refused.
			if (coinsGuardadas > price) {
				string originalString = PlayerPrefs.GetString ("decoracionYaComprados", string.Empty);
				originalString = originalString + "|" + idDecoration;
				coins.substract (price);
				PlayerPrefs.SetString ("decoracionYaComprados", originalString);
				Application.LoadLevel ("Juego");
				LoadingScreen.show ();
			}
            else
            {
                Debug.LogWarning(price);
                notEnoughtMoneyText.text = price.ToString();
                notEnoughtMoneySign.SetActive(true);
                StartCoroutine(retardToDesactivate(notEnoughtMoneySign	, 2f));

                
            }
            
		}
        else {
			Application.LoadLevel ("Juego");
			LoadingScreen.show ();
            	}
	}
	bool yaLoTengo(){

		string originalString = PlayerPrefs.GetString ("decoracionYaComprados", string.Empty);
		//Split compound string into array of decoration id strings
		string[] ids = originalString.Split ('|');
		bool yaLoTengo = false;
		//iteracion
		for (int i = 0; i < ids.Length; ++i) {
			if(ids [i].Equals (idDecoration)){
				yaLoTengo = true;
			}

		}

			return yaLoTengo;
		}

}
