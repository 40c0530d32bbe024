/*
 * On click, switches the shop to its decoration tab: it shows text, Decoration and
 * DecorationItems, and hides text1 and SkinsItems.
 */
using UnityEngine;

public class DecorationShopMenu : MonoBehaviour {

	public GameObject text;
	public GameObject text1;
	public GameObject Decoration;
	public GameObject DecorationItems;
	public GameObject SkinsItems;


	void OnMouseDown()
	{
		text.SetActive (true);
		text1.SetActive (false);
		Decoration.SetActive (true);
		SkinsItems.SetActive (false);
		DecorationItems.SetActive (true);
	}
}
