/*
 * Checks the shop and what it changes. Tab and page scripts switch which of their objects are
 * active, skin and decoration buttons spend saved coins or show the price for two seconds,
 * decorations in the room follow the saved list of bought ids, and the reward ad adds coins only
 * when an ad is ready. Every target is a bare named object whose activeSelf is read back. Coins
 * are read both from PlayerPrefs and from the ShowCoins text, and the ad's readiness is set
 * through its private testMode field.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The shop's tabs, pages and purchases, the decorations in the room, and the reward ad.</summary>
public class ShopTests : EngineTest
{
	/// <summary>
	/// A bare named object; tests only read its activeSelf.
	/// </summary>
	static GameObject Shown(string name) => new GameObject(name);

	[Fact]
	public void TabsAndPagesSwitchWhatIsShown()
	{
		GameObject skinsTitle = Shown("SkinsTitle"), decorationTitle = Shown("DecorationTitle"), decoration = Shown("Decoration");
		GameObject skinsItems = Shown("SkinsItems"), decorationItems = Shown("DecorationItems");
		SkinsShopMenu skinsTab = new GameObject("SkinsTab").AddComponent<SkinsShopMenu>();
		(skinsTab.text, skinsTab.text1, skinsTab.Decoration) = (skinsTitle, decorationTitle, decoration);
		(skinsTab.SkinsItems, skinsTab.DecorationItems) = (skinsItems, decorationItems);
		DecorationShopMenu decorationTab = new GameObject("DecorationTab").AddComponent<DecorationShopMenu>();
		(decorationTab.text, decorationTab.text1, decorationTab.Decoration) = (decorationTitle, skinsTitle, decoration);
		(decorationTab.SkinsItems, decorationTab.DecorationItems) = (skinsItems, decorationItems);
		GameObject page1 = Shown("Page1"), page2 = Shown("Page2"), toPage1 = Shown("ToPage1"), toPage2 = Shown("ToPage2");
		NextSkins next = toPage2.AddComponent<NextSkins>();
		(next.SkinsPage1, next.SkinsPage2, next.ButtonPage1, next.ButtonPage2) = (page1, page2, toPage1, toPage2);
		BackSkins back = toPage1.AddComponent<BackSkins>();
		(back.SkinsPage1, back.SkinsPage2, back.ButtonPage1, back.ButtonPage2) = (page1, page2, toPage1, toPage2);
		Frames(1);

		// The Decoration tab shows its title, the decoration panel and the decoration items and
		// hides the skins ones; the Skins tab does the reverse.
		Tap(decorationTab.gameObject, new Vector3());
		Assert.Equal(new[] { false, true, true, false, true },
			new[] { skinsTitle.activeSelf, decorationTitle.activeSelf, decoration.activeSelf, skinsItems.activeSelf, decorationItems.activeSelf });
		Tap(skinsTab.gameObject, new Vector3());
		Assert.Equal(new[] { true, false, false, true, false },
			new[] { skinsTitle.activeSelf, decorationTitle.activeSelf, decoration.activeSelf, skinsItems.activeSelf, decorationItems.activeSelf });
		// Each page button shows its page and the button back to the other page, and hides itself.
		Tap(toPage2, new Vector3());
		Assert.Equal(new[] { false, true, true, false }, new[] { page1.activeSelf, page2.activeSelf, toPage1.activeSelf, toPage2.activeSelf });
		Tap(toPage1, new Vector3());
		Assert.Equal(new[] { true, false, false, true }, new[] { page1.activeSelf, page2.activeSelf, toPage1.activeSelf, toPage2.activeSelf });
	}

	/// <summary>
	/// The total is saved before CoinsScript and ShowCoins are added so they start from it; the
	/// returned Text is where ShowCoins writes the total.
	/// </summary>
	static Text Coins(int saved)
	{
		PlayerPrefs.SetInt("Coins", saved);
		new GameObject("Coins").AddComponent<CoinsScript>();
		Text shown = new GameObject("CoinsText").AddComponent<Text>();
		shown.gameObject.AddComponent<ShowCoins>();
		return shown;
	}

	/// <summary>
	/// The Girl skin at price 100; the sign and its text are what a failed purchase shows.
	/// </summary>
	static PlayerSkinBuyButton SkinButton(out GameObject sign)
	{
		PlayerSkinBuyButton button = new GameObject("BuyGirl").AddComponent<PlayerSkinBuyButton>();
		button.skinName = "Girl";
		button.price = 100;
		sign = Shown("NotEnoughMoney");
		button.notEnoughtMoneySign = sign;
		button.notEnoughtMoneyText = new GameObject("NotEnoughMoneyText").AddComponent<Text>();
		return button;
	}

	[Fact]
	public void SkinIsBoughtWithCoinsEqualToThePrice()
	{
		SkinnedMeshRenderer model = Room.Model(out _);
		Text coins = Coins(100);
		PlayerSkinBuyButton button = SkinButton(out _);
		Frames(1);
		Tap(button.gameObject, new Vector3());

		// Exactly 100 coins buys it, leaving 0, and the model's texture changes at once.
		Assert.Equal(0, PlayerPrefs.GetInt("Coins", -1));
		Assert.Equal("0", coins.text);
		Assert.Equal("Girl", PlayerPrefs.GetString("Skin", ""));
		Assert.Equal("Girl", model.material.mainTexture.name);
	}

	[Fact]
	public void SkinWithTooFewCoinsShowsThePriceForTwoSeconds()
	{
		Room.Model(out _);
		Coins(99);
		PlayerSkinBuyButton button = SkinButton(out GameObject sign);
		Frames(1);
		Tap(button.gameObject, new Vector3());
		Assert.True(sign.activeSelf);
		Assert.Equal("100", button.notEnoughtMoneyText.text);
		// 101 frames (2.02 s) is just past the two seconds the sign stays up.
		Frames(101);

		Assert.False(sign.activeSelf);
		Assert.Equal(99, PlayerPrefs.GetInt("Coins", -1));
		Assert.Equal("", PlayerPrefs.GetString("Skin", ""));
	}

	/// <summary>
	/// A LoadingScreen is added because a purchase loads the room through it; Comprado starts
	/// hidden and PrecioComprado shown, and a saved id swaps them.
	/// </summary>
	static ShopComprasDecoration Decoration(out GameObject sign)
	{
		new GameObject("LoadingScreen").AddComponent<LoadingScreen>();
		ShopComprasDecoration decoration = new GameObject("BuySofa").AddComponent<ShopComprasDecoration>();
		decoration.idDecoration = "sofa";
		decoration.price = 50;
		sign = Shown("NotEnoughMoney");
		decoration.notEnoughtMoneySign = sign;
		decoration.notEnoughtMoneyText = new GameObject("NotEnoughMoneyText").AddComponent<Text>();
		decoration.Comprado = Shown("Comprado");
		decoration.Comprado.SetActive(false);
		decoration.PrecioComprado = Shown("Price");
		return decoration;
	}

	[Fact]
	public void DecorationIsBoughtAndTheRoomLoads()
	{
		Coins(51);
		// Bought ids are joined with '|': buying sofa after lamp saves "lamp|sofa".
		PlayerPrefs.SetString("decoracionYaComprados", "lamp");
		ShopComprasDecoration decoration = Decoration(out _);
		Frames(1);
		Tap(decoration.gameObject, new Vector3());

		Assert.Equal("lamp|sofa", PlayerPrefs.GetString("decoracionYaComprados", ""));
		// 51 - 50 leaves 1.
		Assert.Equal(1, PlayerPrefs.GetInt("Coins", -1));
		Assert.True(Object.FindObjectOfType<GUITexture>().enabled);
		Assert.Equal("Juego", Application.loadedLevelName);
	}

	[Fact]
	public void DecorationAlreadyBoughtOnlyGoesBackToTheRoom()
	{
		Coins(100);
		// A list holding sofa marks it bought at start, so a tap spends nothing and only loads
		// Juego.
		PlayerPrefs.SetString("decoracionYaComprados", "|sofa");
		ShopComprasDecoration decoration = Decoration(out _);
		Frames(1);
		Assert.True(decoration.Comprado.activeSelf);
		Assert.False(decoration.PrecioComprado.activeSelf);
		Tap(decoration.gameObject, new Vector3());

		Assert.Equal("|sofa", PlayerPrefs.GetString("decoracionYaComprados", ""));
		Assert.Equal(100, PlayerPrefs.GetInt("Coins", -1));
		Assert.Equal("Juego", Application.loadedLevelName);
	}

	[Fact]
	public void DecorationWithCoinsOnlyEqualToThePriceShowsThePriceForTwoSeconds()
	{
		// Unlike skins, coins equal to the price do not buy a decoration: the sign shows 50,
		// nothing is saved and no level loads.
		Coins(50);
		ShopComprasDecoration decoration = Decoration(out GameObject sign);
		Frames(1);
		Tap(decoration.gameObject, new Vector3());
		Assert.True(sign.activeSelf);
		Assert.Equal("50", decoration.notEnoughtMoneyText.text);
		Frames(101);

		Assert.False(sign.activeSelf);
		Assert.Equal(50, PlayerPrefs.GetInt("Coins", -1));
		Assert.Equal("", PlayerPrefs.GetString("decoracionYaComprados", ""));
		// No level was loaded in this test, so the name is still null.
		Assert.Null(Application.loadedLevelName);
	}

	[Fact]
	public void DecorationShowsInTheRoomOnlyWhenItsIdIsSavedWhole()
	{
		// Ids match only whole between separators: bc is found, but b is not, though it is part of
		// bc.
		PlayerPrefs.SetString("decoracionYaComprados", "a|bc");
		ControllerDecoraciones bc = new GameObject("bc").AddComponent<ControllerDecoraciones>();
		(bc.idDecoration, bc.decoracionActivos) = ("bc", Shown("Sofa"));
		ControllerDecoraciones b = new GameObject("b").AddComponent<ControllerDecoraciones>();
		(b.idDecoration, b.decoracionActivos) = ("b", Shown("Lamp"));
		Frames(1);

		Assert.True(bc.decoracionActivos.activeSelf);
		Assert.False(b.decoracionActivos.activeSelf);
	}

	static Publi Offer(bool adReady, out Text coins, out GameObject offer, out GameObject noInternet)
	{
		coins = Coins(10);
		offer = Shown("Publicidad");
		offer.SetActive(false);
		noInternet = Shown("NoInternet");
		noInternet.SetActive(false);
		Publi publi = new GameObject("Publi").AddComponent<Publi>();
		(publi.Publicidad, publi.noInternet) = (offer, noInternet);
		// testMode is private, so reflection sets it: true makes an ad ready, false makes none
		// ready.
		typeof(Publi).GetField("testMode", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
			.SetValue(publi, adReady);
		return publi;
	}

	[Fact]
	public void RewardAdPaysFiftyCoins()
	{
		Publi publi = Offer(true, out Text coins, out GameObject offer, out _);
		GameObject open = new GameObject("LlamaPubli");
		open.AddComponent<LlamaPubli>().Publicidad = offer;
		GameObject close = new GameObject("CierraPubli");
		close.AddComponent<CierraPubli>().Publicidad = offer;
		Frames(1);
		Tap(open, new Vector3());
		Assert.True(offer.activeSelf);
		Tap(close, new Vector3());
		Assert.False(offer.activeSelf);
		Tap(open, new Vector3());
		// Tapping Publi while the offer is open plays one ad, hides the offer and adds 50 to the
		// 10 saved, shown as 60.
		Tap(publi.gameObject, new Vector3());

		Assert.False(offer.activeSelf);
		Assert.Equal(1, Said("ad"));
		Assert.Equal(60, PlayerPrefs.GetInt("Coins", -1));
		Assert.Equal("60", coins.text);
	}

	[Fact]
	public void RewardAdNotReadyOpensNoInternet()
	{
		Publi publi = Offer(false, out _, out _, out GameObject noInternet);
		// CerrarNoInternet sits on the NoInternet object itself and hides it when tapped.
		noInternet.AddComponent<CerrarNoInternet>().NoInternet = noInternet;
		Frames(1);
		Tap(publi.gameObject, new Vector3());
		Assert.True(noInternet.activeSelf);
		Frames(1);
		Tap(noInternet, new Vector3());

		Assert.False(noInternet.activeSelf);
		// No ad plays, and coins stay at 10.
		Assert.Equal(0, Said("ad"));
		Assert.Equal(10, PlayerPrefs.GetInt("Coins", -1));
	}
}
