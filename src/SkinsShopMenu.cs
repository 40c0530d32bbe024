/*
 * A press switches the shop to the skins tab: it shows text and SkinsItems and hides text1,
 * Decoration and DecorationItems.
 */
using UnityEngine;

public class SkinsShopMenu : MonoBehaviour {
	public GameObject text;
	public GameObject text1; 
	public GameObject Decoration;
	public GameObject SkinsItems;
	public GameObject DecorationItems;
	void OnMouseDown()
	{
		text.SetActive(true);
		text1.SetActive(false);
		Decoration.SetActive(false);
		DecorationItems.SetActive(false);
		SkinsItems.SetActive(true);
	}
}
