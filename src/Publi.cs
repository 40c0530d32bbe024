/*
 * Sets up Unity Ads at start and, on click, hides the Publicidad panel and tries an ad. If one is
 * ready it is shown, 50 coins are added through CoinsScript and ShowCoins refreshes; otherwise
 * noInternet is activated.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Publi : MonoBehaviour 
{
	CoinsScript coins;
	public GameObject Publicidad;
	public GameObject noInternet;
	ShowCoins Show;

	[SerializeField]
	bool testMode = false;
	

	[SerializeField]
	string androidGameId = "YOUR_GAME_ID";

	// Use this for initialization
	void Start () 
	{
		Show = FindObjectOfType<ShowCoins> ();
		coins = FindObjectOfType<CoinsScript> ();
		
		if (Advertisement.isSupported)
		{
			// Initialize is skipped once ads are already initialized.
			if(!Advertisement.isInitialized){
				Advertisement.Initialize (androidGameId, testMode);
			}
			
		}
	}

	void OnMouseDown ()
	{
		Publicidad.SetActive (false);
		ShowAd ();

	}
	public void ShowAd()
	{
		if (Advertisement.IsReady()) { //If the ad has been downloaded (the user has internet)
			Advertisement.Show(); 
			coins.add(50);
			Show.updateCoins();
			
		} else {
			//no internet
			noInternet.SetActive(true);
		}
	}

}
