/*
 * Handles the menu buttons: loading a scene by name, quitting, opening a store page and share
 * links in the browser, and choosing the first scene when Play is pressed.
 */
using System;
using UnityEngine;

using UnityEngine.Advertisements;

public class AdministradorUi : MonoBehaviour
{
    public void cambiarEscena(string escena){
        Application.LoadLevel(escena);
		// Runs right after the load request, which Application.LoadLevel completes at the end of
		// the current frame rather than at once.
		LoadingScreen.show ();
	}

	public void Salir(){
		Application.Quit ();
	}

	public void MoreGames(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample Studio");
	}

	public void PlayButton(){
		
		// With no saved Name the player goes to the Character scene first; a stored name goes
		// straight to Juego.
		if(PlayerPrefs.GetString("Name",string.Empty).Equals(string.Empty))
			Application.LoadLevel ("Character");

		else
			Application.LoadLevel ("Juego");
	}

	public void Facebook(){
		
		Application.OpenURL ("https://www.facebook.com/sharer/sharer.php?s=100&p[url]=http%3A%2F%2Fwww.sample-studio.example&p[title]=Sample+Studio&p[summary]=La+mejor+web+de+juegos&p[images][0]=http%3A%2F%2Fsample-studio.example%2FImages%2FsampleStudio.png&");

	}

	public void Google(){
		Application.OpenURL ("https://plus.google.com/000000000000000000000/posts?hl=es");

	}

}
