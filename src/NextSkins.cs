/*
 * A click moves the skins view to page two, hiding page one and swapping which page button shows.
 */
using UnityEngine;

public class NextSkins : MonoBehaviour {
	public GameObject SkinsPage1;
	public GameObject SkinsPage2; 
	public GameObject ButtonPage1;
	public GameObject ButtonPage2;
	void OnMouseUp()
	{
		SkinsPage1.SetActive(false);
		SkinsPage2.SetActive (true);
		ButtonPage1.SetActive (true);
		ButtonPage2.SetActive (false);
		
		
	}
}
