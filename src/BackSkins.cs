/*
 * On click, returns the skin shop to its first page: page one is shown, page two is hidden, and
 * the two page buttons swap to match.
 */
using UnityEngine;

public class BackSkins : MonoBehaviour {
	public GameObject SkinsPage1;
	public GameObject SkinsPage2;
	public GameObject ButtonPage1;
	public GameObject ButtonPage2;

	void OnMouseUp()
	{
		SkinsPage1.SetActive (true);
		SkinsPage2.SetActive (false);
		ButtonPage1.SetActive (false);
		ButtonPage2.SetActive (true);
		
	}


}
