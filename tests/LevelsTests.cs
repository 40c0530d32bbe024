/*
 * Checks moving between scenes, read back through Application.loadedLevelName. Each level button
 * must load its level on release, not on press. The menu turns the loading screen on before a
 * load, and the loading screen must survive that load and turn off a frame later. The character
 * screen saves a skin and a name to PlayerPrefs that later scenes read.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Going between levels: the level buttons, the menu, the loading screen, the character.</summary>
public class LevelsTests : EngineTest
{
	/// <summary>
	/// The object takes the script's type name, so any button script can be tried alone on its own
	/// object.
	/// </summary>
	static GameObject Button<T>() where T : Component, new()
	{
		GameObject button = new GameObject(typeof(T).Name);
		button.AddComponent<T>();
		return button;
	}

	[Fact]
	public void LevelButtonsLoadTheirLevelOnRelease()
	{
		(Func<GameObject> button, string level)[] buttons = {
			(Button<Shop>, "Shop"), (Button<JuegoAvion>, "JuegoAvion"),
			(Button<JuegoBarco>, "JuegoBarco"), (Button<IrmainMenu>, "Game"),
		};
		// Each button gets a frame before the press, and the level must still be unchanged while
		// it is held, so loading happens only on release.
		foreach ((Func<GameObject> button, string level) in buttons) {
			GameObject pressed = button();
			Frames(1);
			Engine.Press(pressed, new Vector3());
			Frames(1);
			Assert.NotEqual(level, Application.loadedLevelName);
			Engine.Release();
			Frames(1);
			Assert.Equal(level, Application.loadedLevelName);
		}
	}

	static GUITexture LoadingScreen()
	{
		GameObject screen = new GameObject("LoadingScreen");
		screen.AddComponent<LoadingScreen>();
		return screen.GetComponent<GUITexture>();
	}

	[Fact]
	public void MenuLoadsWithTheLoadingScreenQuitsAndOpensAddresses()
	{
		GUITexture loading = LoadingScreen();
		AdministradorUi menu = Button<AdministradorUi>().GetComponent<AdministradorUi>();
		Frames(1);
		menu.MoreGames();
		menu.Facebook();
		menu.Google();
		menu.Salir();
		Assert.Equal(1, Said("open https://play.google.com/store/apps/developer?id=Sample Studio"));
		// The three link methods together must open three https addresses, and Salir writes quit
		// once.
		Assert.Equal(3, output.ToString().Split('\n').Count(line => line.StartsWith("open https://")));
		Assert.Equal(1, Said("quit"));

		menu.cambiarEscena("Shop");
		// cambiarEscena enables the loading texture at once; the level itself changes only on the
		// next frame.
		Assert.True(loading.enabled);
		Frames(1);
		Assert.Equal("Shop", Application.loadedLevelName);
	}

	[Fact]
	public void LoadingScreenOutlivesTheLoadAndTurnsOffAfterIt()
	{
		GUITexture loading = LoadingScreen();
		GameObject second = new GameObject("LoadingScreen");
		second.AddComponent<LoadingScreen>();
		// A second LoadingScreen destroys itself within a frame, leaving the first as the only
		// one.
		Frames(1);
		Assert.False((bool)second);

		// show() enables the first screen, which must outlive the load, stay on during the load's
		// frame and turn off on the frame after.
		global::LoadingScreen.show();
		Application.LoadLevel("Juego");
		Frames(1);
		Assert.True((bool)loading);
		Assert.True(loading.enabled);
		Frames(1);
		Assert.False(loading.enabled);
	}

	[Fact]
	public void CharacterGetsASkinAndANameThenGoesToTheRoom()
	{
		// A chosen skin is saved, set as the model's texture and triggers Jump on the animator.
		SkinnedMeshRenderer model = Room.Model(out Animator animator);
		CharacterProperties properties = Button<CharacterProperties>().GetComponent<CharacterProperties>();
		properties.nameField = new GameObject("NameField").AddComponent<InputField>();
		GameObject girl = Button<GenderSelection>();
		girl.GetComponent<GenderSelection>().skinName = "Girl";
		Frames(1);
		Tap(girl, new Vector3());
		Assert.Equal("Girl", PlayerPrefs.GetString("Skin", ""));
		Assert.Equal("Girl", model.material.mainTexture.name);
		Assert.True(animator.GetBool("Jump"));

		properties.nameField.text = "Coco";
		Tap(properties.gameObject, new Vector3());
		Assert.Equal("Coco", PlayerPrefs.GetString("Name", ""));
		Assert.Equal("Juego", Application.loadedLevelName);
		// NameScript copies the saved name into its Text on the next frame.
		Text name = new GameObject("Name").AddComponent<Text>();
		name.gameObject.AddComponent<NameScript>();
		Frames(1);
		Assert.Equal("Coco", name.text);
	}

	[Fact]
	public void PlayButtonGoesToCharacterUntilANameIsSaved()
	{
		// With no saved Name the play button opens Character; once one is saved it opens Juego.
		Button<AdministradorUi>().GetComponent<AdministradorUi>().PlayButton();
		Frames(1);
		Assert.Equal("Character", Application.loadedLevelName);
		PlayerPrefs.SetString("Name", "Coco");
		Button<AdministradorUi>().GetComponent<AdministradorUi>().PlayButton();
		Frames(1);
		Assert.Equal("Juego", Application.loadedLevelName);
	}
}
