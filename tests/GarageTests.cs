/*
 * Builds small garage and menu scenes from component setups, drives them with clicks, frames or
 * sent messages, and checks balances, labels, textures and active flags afterwards. The
 * constructor creates the prompt, purchased and disabler objects and one CreditManager, and every
 * shop-item factory wires these into its item. Because they are shared, whichever purchase,
 * refusal or dismissal runs last in a test shows on them. Money and Diamonds prefs are set before
 * items are made so each charge can be read back exactly through Pref.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class GarageTests : Scene
{
	/// <summary>
	/// Created inactive, so an activeSelf assertion proves the tested code switched them on. Prompt
	/// is shown on a refused purchase and purchased on a successful one.
	/// </summary>
	readonly GameObject prompt, purchased, disabler;
	/// <summary>
	/// Its labels show the balances after a frame or a purchase. Items receive its gameObject, not
	/// the component.
	/// </summary>
	readonly CreditManager credits;

	public GarageTests ()
	{
		prompt = Obj("prompt", false);
		purchased = Obj("purchased", false);
		disabler = Obj("disabler", false);
		// Both labels are assigned inside the setup callback, so the manager has a target for each
		// balance, for example "500" and "650" after one frame.
		credits = Make<CreditManager>(c => { c.CreditsLabel = Label(); c.DiamondsLabel = Label(); });
	}

	/// <summary>
	/// The index defaults to 1. The first-item tests pass index 0 and expect that car to be owned
	/// even when its pref says Locked.
	/// </summary>
	CarLocked Car (string name, int price, int index = 1, bool pro = false)
	{
		return Make<CarLocked>(c => {
			c.CarName = name; c.CarPrice = price; c.myCarIndex = index; c.isPro = pro;
			// BuyMenu starts inactive so the click test can see a locked car open it. Each car
			// gets its own buy menu, toggle and select button, but all cars share the three menus.
			c.creditManager = credits.gameObject; c.BuyMenu = Obj("buy menu", false); c.myToggle = Make<UIToggle>();
			c.PriceSprite = Obj("price"); c.OwnedLabel = Label(); c.SelectButton = Make<UIButton>();
			c.PromptMenu = prompt; c.PurchasedMenu = purchased; c.Disabler = disabler;
		});
	}

	/// <summary>
	/// Tyres and vinyls switch the collider on their buy button. After a purchase the tests read it
	/// through GetComponent, so it must exist.
	/// </summary>
	static GameObject BuyCollider ()
	{
		var buy = Obj("buy");
		buy.AddComponent<BoxCollider>();
		return buy;
	}

	/// <summary>
	/// The manager may be null for price-only tests that never preview a texture.
	/// </summary>
	TyreLocked Tyre (string name, int price, int index, TyreManager manager = null, bool pro = false)
	{
		return Make<TyreLocked>(t => {
			t.TireName = name; t.TirePrice = price; t.myTexIndex = index; t.isPro = pro; t.TyreManager = manager;
			t.creditManager = credits.gameObject; t.BuyButton = BuyCollider(); t.myToggle = Make<UIToggle>();
			t.PriceSprite = Obj("price"); t.OwnedLabel = Label();
			t.PromptMenu = prompt; t.PurchasedMenu = purchased; t.Disabler = disabler;
		});
	}

	VinylLocked Vinyl (string name, int price, int index, VinylManager manager = null, bool pro = false)
	{
		return Make<VinylLocked>(v => {
			// The vinyl carries its own collider too. The owned-click step expects that collider
			// to stay enabled while the buy button's collider is turned off.
			v.gameObject.AddComponent<BoxCollider>();
			v.VinylName = name; v.VinylPrice = price; v.myTexIndex = index; v.isPro = pro; v.vinylManager = manager;
			v.creditManager = credits.gameObject; v.BuyButton = BuyCollider(); v.myToggle = Make<UIToggle>();
			v.PriceSprite = Obj("price"); v.OwnedLabel = Label();
			v.PromptMenu = prompt; v.PurchasedMenu = purchased; v.Disabler = disabler;
		});
	}

	/// <summary>
	/// Nine sprites cover every upgrade level up to the level-nine cap. The two-upgrade test reads
	/// only the first three.
	/// </summary>
	static UISprite[] Sprites ()
	{
		return Enumerable.Range(0, 9).Select(i => Make<UISprite>()).ToArray();
	}

	/// <summary>
	/// The three upgrade types have no shared declared base here, so fields are set by name through
	/// reflection. The object is created inactive and activated only after every field is filled,
	/// so the component's activation code already sees the price label (it shows "300" straight
	/// away).
	/// </summary>
	MonoBehaviour Upgrade (Type type, string levels, UISprite[] sprites, UILabel price)
	{
		var obj = Obj(type.Name, false);
		var upgrade = obj.AddComponent(type);
		var buy = Make<UISprite>(b => { b.gameObject.AddComponent<UIButton>(); b.gameObject.AddComponent<BoxCollider>(); });
		// Name/value pairs. The first name is the levels string itself (for example "Accel"),
		// which names the field that holds the sprite array. The starting price is 300.
		var fields = new object[] { levels, sprites, "UpgradePrice", 300, "PriceLabel", price, "BuyButton", buy,
			"creditManager", credits.gameObject, "PromptMenu", prompt, "PurchasedMenu", purchased, "Disabler", disabler };
		// Steps by two over the pairs. An unknown field name makes GetField return null and
		// SetValue throw.
		for (int i = 0; i < fields.Length; i += 2)
			type.GetField((string)fields[i]).SetValue(upgrade, fields[i + 1]);
		obj.SetActive(true);
		return (MonoBehaviour)upgrade;
	}

	[Fact]
	public void SplashFadesTwiceThenLoadsItsLevel ()
	{
		var background = Obj("background");
		var background2 = Obj("background2", false);
		var screen = Make<splash>(s => {
			s.gameObject.AddComponent<Animation>();
			s.gameObject.AddComponent<SplashFader>();
			s.background = background;
			s.background2 = background2;
			s.LevelName = "Garage";
		});
		// The Animation component doubles as the recorder of played clip names and per-clip
		// speeds.
		var fader = screen.animation;
		// Four seconds pass without any fade.
		Engine.Run(4, 0.1f);
		Assert.Empty(fader.played);
		// By 4.2 s "Fade" has played once, forwards.
		Engine.Run(0.2f, 0.1f);
		Assert.Equal(new[] { "Fade" }, fader.played);
		Assert.Equal(1, fader["Fade"].speed);
		// About two seconds later the first background is swapped for the second and the fade
		// plays back at speed -1.
		Engine.Run(2, 0.1f);
		Assert.False(background.activeSelf);
		Assert.True(background2.activeSelf);
		Assert.Equal(-1, fader["Fade"].speed);
		// At roughly 10.0 s no level has loaded yet. The next 0.1 s step loads "Garage" after a
		// third play, and the splash object has been destroyed.
		Engine.Run(3.8f, 0.1f);
		Assert.Equal("", Application.loadedLevelName);
		Engine.Run(0.1f, 0.1f);
		Assert.Equal(3, fader.played.Count);
		Assert.Equal("Garage", Application.loadedLevelName);
		Assert.False(screen);
	}

	[Fact]
	public void CarPreviewShowsTheClickedCarUntilTheSavedOneIsPutBack ()
	{
		// The manager reads SelectedIndex 1 when it is created, so car1 is the only car shown.
		PlayerPrefs.SetInt("SelectedIndex", 1);
		var cars = new[] { Obj("car0"), Obj("car1"), Obj("car2") };
		var specs = new[] { Obj("specs0"), Obj("specs1"), Obj("specs2") };
		var manager = Make<CarManager>(m => { m.CarInUse = cars; m.CarSpecs = specs; });
		Assert.Equal(new[] { false, true, false }, cars.Select(c => c.activeSelf));
		// Clicking a SelectCar previews car 2 and its specs without saving it. CarOn then restores
		// the saved index 1.
		Click(Make<SelectCar>(s => { s.myIndex = 2; s.carManager = manager; }));
		Assert.Equal(new[] { false, false, true }, cars.Select(c => c.activeSelf));
		Assert.Equal(new[] { false, false, true }, specs.Select(c => c.activeSelf));
		manager.CarOn();
		Assert.Equal(new[] { false, true, false }, cars.Select(c => c.activeSelf));
	}

	[Fact]
	public void ALockedCarIsBoughtWithCreditsAndThenSelected ()
	{
		PlayerPrefs.SetInt("Money", 1000);
		var car = Car("Racer", 600);
		// Creating the car writes "Locked" for its name when no state was stored.
		Assert.Equal("Locked", PlayerPrefs.GetString("Racer"));
		// Clicking a locked car opens its buy menu and disables the select button.
		Click(car);
		Assert.True(car.BuyMenu.activeSelf);
		Assert.False(car.SelectButton.isEnabled);
		Click(Make<BuyButton>(b => b.myCar = car));
		// 1000 - 600 leaves 400. The buy also unlocks the car, saves its index 1 as SelectedIndex,
		// labels it Owned, shows purchased and closes the buy menu.
		Assert.Equal(400, Pref("Money"));
		Assert.Equal("400", credits.CreditsLabel.text);
		Assert.Equal("Unlocked", PlayerPrefs.GetString("Racer"));
		Assert.Equal(1, Pref("SelectedIndex"));
		Assert.Equal("Owned", car.OwnedLabel.text);
		Assert.True(purchased.activeSelf);
		Assert.False(car.BuyMenu.activeSelf);
		// A second click on the now-owned car selects it for the race: PlayerIndex 1 and CarName
		// "Racer".
		Click(car);
		Assert.Equal(1, CarActivator.PlayerIndex);
		Assert.Equal("Racer", GameManager.CarName);
		Assert.True(car.SelectButton.isEnabled);
	}

	[Fact]
	public void CarPricesAreStrictProCarsCostDiamondsAndTheFirstCarIsOwned ()
	{
		PlayerPrefs.SetInt("Money", 500);
		PlayerPrefs.SetInt("Diamonds", 650);
		// One frame lets the credit manager write both balances into its labels.
		Engine.Frame();
		Assert.Equal("500", credits.CreditsLabel.text);
		Assert.Equal("650", credits.DiamondsLabel.text);
		PlayerPrefs.SetString("Judge Challanger", "Locked");
		// Index 0 with price 0 counts as owned despite the stored Locked string.
		Assert.False(Car("Judge Challanger", 0, 0).locked);
		var car = Car("Racer", 500);
		// A balance of 500 against a price of 500 is refused, so the price must be strictly below
		// the balance.
		car.BuyOrSelect();
		Assert.True(prompt.activeSelf);
		Assert.Equal("Locked", PlayerPrefs.GetString("Racer"));
		// The pro car is charged in diamonds, 650 - 600 = 50, and Money stays at 500.
		Car("Pro", 600, 2, true).BuyOrSelect();
		Assert.Equal(50, Pref("Diamonds"));
		Assert.Equal(500, Pref("Money"));
		Assert.Equal("Unlocked", PlayerPrefs.GetString("Pro"));
		Assert.Equal("50", credits.DiamondsLabel.text);
	}

	[Theory]
	[InlineData(typeof(AccelUpgrade), "Accel", "AccelUp")]
	[InlineData(typeof(SpeedUpgrade), "Speed", "SpeedUp")]
	[InlineData(typeof(NitroUpgrade), "Nitro", "NitroUp")]
	public void TwoUpgradesChargeThePricesShownAndLightTwoLevels (Type type, string levels, string lit)
	{
		PlayerPrefs.SetInt("Money", 1000);
		// The level key is prefixed with the selected index, so levels are stored under "2" +
		// levels.
		PlayerPrefs.SetInt("SelectedIndex", 2);
		var sprites = Sprites();
		var price = Label();
		var upgrade = Upgrade(type, levels, sprites, price);
		Assert.Equal("300", price.text);
		var otherPrice = Label();
		var other = Upgrade(type, levels, Sprites(), otherPrice);
		// myMain points the button at the first upgrade's object. Each click plays "Button" once
		// and buys one level.
		var button = Make<UpgradeButton>(b => { b.gameObject.AddComponent<Animation>(); b.myMain = upgrade.gameObject; });
		Click(button);
		// The first level costs 300, leaving 700, and the next price rises to 450. The second
		// costs 450, leaving 250, and shows 600, so each level adds 150.
		Assert.Equal(700, Pref("Money"));
		Assert.Equal("450", price.text);
		Click(button);
		Assert.Equal(250, Pref("Money"));
		Assert.Equal("250", credits.CreditsLabel.text);
		Assert.Equal("600", price.text);
		// The second upgrade is asked for 600 with only 250 left and is refused: the prompt shows
		// and Money is untouched.
		other.SendMessage("UpdateValue");
		Assert.True(prompt.activeSelf);
		Assert.Equal(250, Pref("Money"));
		// Re-activating makes it re-read the shared level 2, so its label also shows 600.
		other.gameObject.SetActive(false);
		other.gameObject.SetActive(true);
		Assert.Equal("600", otherPrice.text);
		Assert.Equal(2, Pref("2" + levels));
		// Two bought levels light the first two sprites with the lit name, and the third shows the
		// off sprite.
		Assert.Equal(new[] { lit, lit, "UpgradeValueOff" }, sprites.Take(3).Select(s => s.spriteName));
		Assert.Equal(new[] { "Button", "Button" }, button.animation.played);
		Assert.True(purchased.activeSelf);
	}

	[Theory]
	[InlineData(typeof(AccelUpgrade), "Accel")]
	[InlineData(typeof(SpeedUpgrade), "Speed")]
	[InlineData(typeof(NitroUpgrade), "Nitro")]
	public void AnUpgradeRefusesAnEqualBalanceAndStopsAtLevelNine (Type type, string levels)
	{
		PlayerPrefs.SetInt("Money", 1500);
		// Level 8 makes the next price 300 + 8 × 150 = 1500, equal to the balance, so it is
		// refused. The key uses prefix 0, the selected index this test expects.
		PlayerPrefs.SetInt("0" + levels, 8);
		var price = Label();
		var upgrade = Upgrade(type, levels, Sprites(), price);
		upgrade.SendMessage("UpdateValue");
		Assert.True(prompt.activeSelf);
		Assert.Equal(1500, Pref("Money"));
		PlayerPrefs.SetInt("Money", 10000);
		// Re-activation re-reads the level after the balance is raised to 10000.
		upgrade.gameObject.SetActive(false);
		upgrade.gameObject.SetActive(true);
		upgrade.SendMessage("UpdateValue");
		// Buying level 9 marks the upgrade maxed: price "Max" and levels + "Maxed" set to "Yes".
		Assert.Equal(9, Pref("0" + levels));
		Assert.Equal("Max", price.text);
		Assert.Equal("Yes", PlayerPrefs.GetString(levels + "Maxed"));
		// The label is cleared, then re-activated, to show that activation alone restores "Max"
		// and disables both the buy button and its collider.
		price.text = "";
		upgrade.gameObject.SetActive(false);
		upgrade.gameObject.SetActive(true);
		Assert.Equal("Max", price.text);
		var buy = (UISprite)type.GetField("BuyButton").GetValue(upgrade);
		Assert.False(buy.GetComponent<UIButton>().isEnabled);
		Assert.False(buy.GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void ALockedTyreIsPreviewedThenBoughtThroughBuyButton ()
	{
		PlayerPrefs.SetInt("Money", 1000);
		PlayerPrefs.SetInt("SelectedIndex", 1);
		var mats = new[] { new Material(), new Material() };
		var textures = new[] { new Texture(), new Texture() };
		var manager = Make<TyreManager>(m => { m.CarMats = mats; m.TyreTexs = textures; });
		// With SelectedIndex 1 and no saved tyre, the manager puts texture 0 on material 1.
		Assert.Same(textures[0], mats[1].mainTexture);
		var tyre = Tyre("Tire02", 500, 1, manager);
		var second = Tyre("Tire03", 300, 2, manager);
		Engine.Frame();
		// After one frame a locked tyre's label shows its price.
		Assert.Equal("500", tyre.OwnedLabel.text);
		// Clicking a locked tyre previews texture 1 but leaves "1Tire" at 0.
		Click(tyre);
		Assert.Same(textures[1], mats[1].mainTexture);
		Assert.Equal(0, Pref("1Tire"));
		Click(Make<BuyButton>(b => { b.isTyre = true; b.myTyre = tyre; }));
		// 1000 - 500 = 500. Keys combine the selected index with the tyre name ("1Tire02") or with
		// "Tire" for the chosen texture index (1).
		Assert.Equal(500, Pref("Money"));
		Assert.Equal("Unlocked", PlayerPrefs.GetString("1Tire02"));
		Assert.Equal(1, Pref("1Tire"));
		Assert.Equal("Owned", tyre.OwnedLabel.text);
		Assert.False(tyre.BuyButton.GetComponent<BoxCollider>().enabled);
		// Disabling the manager keeps the bought texture on the material.
		manager.gameObject.SetActive(false);
		Assert.Same(textures[1], mats[1].mainTexture);
		// The next purchase draws on what is left: 500 - 300 = 200.
		second.BuyOrSelect();
		Assert.Equal(200, Pref("Money"));
	}

	[Fact]
	public void TyrePricesAreStrictProTyresCostDiamondsAndTheFirstTyreIsOwned ()
	{
		PlayerPrefs.SetInt("Money", 300);
		PlayerPrefs.SetInt("Diamonds", 500);
		var first = Tyre("Tire01", 900, 0);
		var equal = Tyre("Tire02", 300, 1);
		var pro = Tyre("Tire03", 400, 2, null, true);
		var secondPro = Tyre("Tire04", 50, 3, null, true);
		Engine.Frame();
		// Index 0 is owned and its toggle is switched on after the first frame.
		Assert.False(first.locked);
		Assert.True(first.myToggle.value);
		// 300 against 300 is refused and the tyre stays Locked under "0Tire02".
		equal.BuyOrSelect();
		Assert.True(prompt.activeSelf);
		Assert.Equal("Locked", PlayerPrefs.GetString("0Tire02"));
		// The pro tyre costs diamonds, 500 - 400 = 100, and saves its index 2 as the chosen tyre.
		// The second pro tyre then takes 100 - 50 = 50.
		pro.BuyOrSelect();
		Assert.Equal(100, Pref("Diamonds"));
		Assert.Equal(300, Pref("Money"));
		Assert.Equal(2, Pref("0Tire"));
		secondPro.BuyOrSelect();
		Assert.Equal(50, Pref("Diamonds"));
	}

	[Fact]
	public void AVinylIsPreviewedBoughtAndWhenOwnedAppliedByClick ()
	{
		PlayerPrefs.SetInt("Money", 1000);
		var textures = new[] { new Texture(), new Texture() };
		var mat = new Material();
		// One texture list is mapped onto one material. Vinyl keys use prefix 0.
		var manager = Make<VinylManager>(m => { m.VinylsLists = new[] { new TextureList { textures = textures } }; m.CarMats = new[] { mat }; });
		var vinyl = Vinyl("Vinyl01", 400, 1, manager);
		var second = Vinyl("Vinyl02", 300, 2, manager);
		Engine.Frame();
		Assert.True(vinyl.locked);
		// Clicking a locked vinyl previews texture 1 without saving "0Vinyl".
		Click(vinyl);
		Assert.Same(textures[1], mat.mainTexture);
		Assert.Equal(0, Pref("0Vinyl"));
		Click(Make<BuyVinyls>(b => b.myVinyl = vinyl));
		// BuyVinyls charges 1000 - 400 = 600. The second vinyl then takes 600 - 300 = 300.
		Assert.Equal(600, Pref("Money"));
		Assert.Equal("Unlocked", PlayerPrefs.GetString("0Vinyl01"));
		Assert.Equal("Owned", vinyl.OwnedLabel.text);
		second.BuyOrSelect();
		Assert.Equal(300, Pref("Money"));
		// Resetting the saved vinyl to 0 and calling SetDefault puts texture 0 back.
		PlayerPrefs.SetInt("0Vinyl", 0);
		manager.SetDefault();
		Assert.Same(textures[0], mat.mainTexture);
		// The buy collider is re-enabled so the next step can show that a click on an owned vinyl
		// turns it off again while applying and saving index 1.
		vinyl.BuyButton.GetComponent<BoxCollider>().enabled = true;
		Click(vinyl);
		Assert.Equal(1, Pref("0Vinyl"));
		Assert.Same(textures[1], mat.mainTexture);
		Assert.True(vinyl.GetComponent<BoxCollider>().enabled);
		Assert.False(vinyl.BuyButton.GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void VinylPricesAreStrictProVinylsCostDiamondsAndTheFirstVinylIsOwned ()
	{
		PlayerPrefs.SetInt("Money", 300);
		PlayerPrefs.SetInt("Diamonds", 500);
		var first = Vinyl("Vinyl00", 900, 0);
		var equal = Vinyl("Vinyl01", 300, 1);
		var pro = Vinyl("Vinyl02", 400, 2, null, true);
		var secondPro = Vinyl("Vinyl03", 50, 3, null, true);
		// As with tyres: index 0 is owned, an equal balance is refused, and pro items are paid
		// from Diamonds (500 - 400 = 100, then 100 - 50 = 50).
		Engine.Frame();
		Assert.False(first.locked);
		Assert.Equal("Owned", first.OwnedLabel.text);
		equal.BuyOrSelect();
		Assert.True(prompt.activeSelf);
		Assert.Equal(300, Pref("Money"));
		pro.BuyOrSelect();
		Assert.Equal(100, Pref("Diamonds"));
		Assert.Equal("Unlocked", PlayerPrefs.GetString("0Vinyl02"));
		secondPro.BuyOrSelect();
		Assert.Equal(50, Pref("Diamonds"));
	}

	[Fact]
	public void TabsShowTheirContentAndDeselectTheOthers ()
	{
		var tyres = Obj("tyres", false);
		var vinyls = Obj("vinyls", false);
		var showTyres = Make<ShowTyres>(t => { t.myContent = tyres; t.VinylsContent = vinyls; });
		var showVinyls = Make<ShowVinyls>(v => { v.myContent = vinyls; v.TyreContent = tyres; v.showTyre = showTyres; });
		// Each tab refers to the other, so the second link can only be made once both exist.
		showTyres.showVinyl = showVinyls;
		Click(showTyres);
		Assert.True(tyres.activeSelf);
		// Opening vinyls hides the tyre content and deselects the tyre tab.
		Click(showVinyls);
		Assert.True(vinyls.activeSelf);
		Assert.False(tyres.activeSelf);
		Assert.False(showTyres.isSelected);

		// With isNotCars set, the tab shows the car at SelectedIndex 1, hides OtherObjs, shows its
		// own objects, turns the other tab's toggle off and plays ButtonAnim at speed 2.9.
		PlayerPrefs.SetInt("SelectedIndex", 1);
		var cars = new[] { Obj("car0"), Obj("car1", false) };
		var other = Obj("other");
		var mine = Obj("mine", false);
		var otherTab = Make<OnClickMyContent>(o => o.myToggle = Make<UIToggle>());
		otherTab.myToggle.value = true;
		var tab = Make<OnClickMyContent>(o => {
			o.gameObject.AddComponent<Animation>(); o.isNotCars = true; o.CarInUse = cars; o.OtherObjs = new[] { other };
			o.myObj = new[] { mine }; o.OtherButtons = new[] { otherTab.gameObject }; o.myToggle = Make<UIToggle>();
		});
		Click(tab);
		Assert.Equal(new[] { false, true }, cars.Select(c => c.activeSelf));
		Assert.False(other.activeSelf);
		Assert.True(mine.activeSelf);
		Assert.False(otherTab.myToggle.value);
		Assert.True(tab.myToggle.value);
		Assert.Equal(2.9f, tab.animation["ButtonAnim"].speed);
	}

	/// <summary>
	/// The tests never give the rig to the clicked scripts yet check rig.isCarView, so it is built
	/// with a child camera tagged MainCamera.
	/// </summary>
	CameraRig Rig ()
	{
		var rig = Make<CameraRig>(r => r.gameObject.AddComponent<Animation>());
		var cam = Obj("Main Camera", true, "MainCamera");
		cam.AddComponent<Camera>();
		cam.transform.parent = rig.transform;
		return rig;
	}

	[Fact]
	public void RotateViewHidesThePanelsAndTheRigOpensThenClosesTheCarView ()
	{
		var rig = Rig();
		var top = Animated("top");
		var specs = Animated("specs");
		var back = Obj("back", false);
		Func<bool, RotateView> rotate = isBack => Make<RotateView>(r => {
			r.TopBar = top; r.mySpecs = specs; r.Cars = Animated("cars"); r.SelectButton = Animated("select");
			r.BackButton = back; r.isBack = isBack;
		});
		// Opening the car view plays TopBar backwards from its end (speed -1, normalizedTime 1),
		// plays Specs at -1.9, shows the back button and plays CarView forwards.
		Click(rotate(false));
		Assert.Equal(-1, top.animation["TopBar"].speed);
		Assert.Equal(1, top.animation["TopBar"].normalizedTime);
		Assert.Equal(-1.9f, specs.animation["Specs"].speed);
		Assert.True(back.activeSelf);
		Assert.True(rig.isCarView);
		Assert.Equal(1, rig.animation["CarView"].speed);
		// The isBack variant reverses every step and plays CarView at -1, so CarView has been
		// played twice.
		Click(rotate(true));
		Assert.Equal(1, top.animation["TopBar"].speed);
		Assert.False(back.activeSelf);
		Assert.False(rig.isCarView);
		Assert.Equal(-1, rig.animation["CarView"].speed);
		Assert.Equal(new[] { "CarView", "CarView" }, rig.animation.played);

		var view = Make<OnClickView>(v => v.gameObject.AddComponent<Animation>());
		Click(view);
		Assert.Equal("TireView", rig.animation.played.Last());
		Assert.Equal(2.9f, view.animation["ButtonAnim"].speed);
	}

	[Fact]
	public void SelectButtonAnimatesOnlyActiveSpecsAndBackButtonSwapsTheMenus ()
	{
		var rig = Rig();
		var shown = Animated("shown");
		var hidden = Animated("hidden");
		hidden.SetActive(false);
		var modes = new[] { Obj("trial", false), Obj("tournament", false), Obj("back", false) };
		Click(Make<SelectButton>(s => {
			s.TopBar = Animated("top"); s.mySpecs = new[] { shown, hidden }; s.Cars = Animated("cars"); s.cw = Animated("cw");
			s.TimeTrial = modes[0]; s.Tournament = modes[1]; s.BackButton = modes[2];
		}));
		// Only the active specs object is animated. The inactive one records no play.
		Assert.Equal(-1.9f, shown.animation["Specs"].speed);
		Assert.Empty(hidden.animation.played);
		Assert.All(modes, m => Assert.True(m.activeSelf));
		Assert.True(rig.isCarView);

		var mine = new[] { Animated("a"), Animated("b"), Animated("c") };
		var next = new[] { Animated("d"), Animated("e"), Animated("f") };
		Click(Make<BackButton>(b => { b.myContents = mine; b.NextContents = next; }));
		// BackButton plays the clip "Tounament" backwards on its own content and "BackButton"
		// forwards on the next content.
		Assert.Equal(-1, mine[1].animation["Tounament"].speed);
		Assert.Equal(1, mine[1].animation["Tounament"].normalizedTime);
		Assert.Equal(1, next[2].animation["BackButton"].speed);
		Assert.Equal(new[] { "BackButton" }, next[2].animation.played);
	}

	[Fact]
	public void ThePromptOpensAfterTheFirstClickAndStaysHiddenOnceDismissed ()
	{
		var board = Make<ShowLeaderboard>(s => { s.gameObject.AddComponent<Animation>(); s.PrompteMenu = prompt; s.Disabler = disabler; });
		// The first click only records "false" under MenuStatus. The prompt and disabler open from
		// the second click, with one ButtonAnim play.
		Click(board);
		Assert.Equal("false", PlayerPrefs.GetString("MenuStatus"));
		Assert.False(prompt.activeSelf);
		Click(board);
		Assert.True(prompt.activeSelf);
		Assert.True(disabler.activeSelf);
		Assert.Equal(new[] { "ButtonAnim" }, board.animation.played);
		Click(Make<NoButton>(n => { n.MainObj = prompt; n.Disabler = disabler; }));
		Assert.False(prompt.activeSelf);
		Assert.False(disabler.activeSelf);
		disabler.SetActive(true);
		// HideMe deactivates itself and the disabler as soon as it is created.
		var hidden = Make<HideMe>(h => h.Disabler = disabler);
		Assert.False(hidden.gameObject.activeSelf);
		Assert.False(disabler.activeSelf);
	}

	[Fact]
	public void GraphicsButtonsSwitchTheCameraEffectsAndScaleTheGUI ()
	{
		var cam = Obj("cam").AddComponent<Camera>();
		var bloom = cam.gameObject.AddComponent<FastBloom>();
		var color = cam.gameObject.AddComponent<AmplifyColorEffect>();
		var bloomOn = Obj("bloom on", false);
		// With bloom set, the button disables FastBloom only, shows its counterpart and hides
		// itself. Without it, the colour effect is disabled instead.
		var bloomOff = Make<OnClickChange>(b => { b.bloom = true; b.Cam = cam; b.OtherButton = bloomOn; });
		Click(bloomOff);
		Assert.False(bloom.enabled);
		Assert.True(color.enabled);
		Assert.True(bloomOn.activeSelf);
		Assert.False(bloomOff.gameObject.activeSelf);
		Click(Make<OnClickChange>(b => { b.Cam = cam; b.OtherButton = Obj("color on", false); }));
		Assert.False(color.enabled);

		Screen.width = 1920;
		Screen.height = 1200;
		// One frame at 1920×1200 sets the GUI matrix scale to 1.5 on both axes.
		Make<GraphicsButtons>();
		Engine.Frame();
		Assert.Equal(1.5f, GUI.matrix[0, 0]);
		Assert.Equal(1.5f, GUI.matrix[1, 1]);
	}

	[Fact]
	public void RaceButtonsPassTheChoicesOnAndLoadTheNextLevel ()
	{
		PlayerPrefs.SetInt("SelectedIndex", 3);
		// The level loads on the next frame, carrying SelectedIndex 3 into PlayerIndex and the
		// game type into GameManager.
		Click(Make<RaceButton>(r => { r.GameType = "TimeTrial"; r.LevelName = "Select"; }));
		Engine.Frame();
		Assert.Equal("Select", Application.loadedLevelName);
		Assert.Equal(3, CarActivator.PlayerIndex);
		Assert.Equal("TimeTrial", GameManager.GameType);
		// With GameType still "TimeTrial", NewRaceButton stores the track and loads "Loading".
		// With "Mission" it loads "Tournament".
		Click(Make<NewRaceButton>(n => n.myLevel = "ToonTrack"));
		Engine.Frame();
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("ToonTrack", GameManager.myLevel);
		GameManager.GameType = "Mission";
		Click(Make<NewRaceButton>());
		Engine.Frame();
		Assert.Equal("Tournament", Application.loadedLevelName);
	}

	[Fact]
	public void TipsLoaderShowsATipAndLoadsThePickedTrackAfterOnePointTwoSeconds ()
	{
		TipsLoader tips = null;
		// Registers a setup that runs when "Loading" loads, so the tips loader exists only after
		// the click.
		Engine.levels["Loading"] = () => tips = Make<TipsLoader>(t => { t.gameObject.AddComponent<UILabel>(); t.Tips = new[] { "Drift!" }; });
		GameManager.GameType = "TimeTrial";
		Click(Make<NewRaceButton>(n => n.myLevel = "Egypt"));
		Engine.Frame(0.1f);
		Assert.Equal("Drift!", tips.GetComponent<UILabel>().text);
		// At 1.2 s the track has still not loaded. One more 0.1 s frame loads "Egypt".
		Engine.Run(1.1f, 0.1f);
		Assert.Equal("Loading", Application.loadedLevelName);
		Engine.Frame(0.1f);
		Assert.Equal("Egypt", Application.loadedLevelName);
	}

	[Fact]
	public void CheatSetsBothBalances ()
	{
		Make<cheat>(c => { c.Money = 5000; c.Diamonds = 70; });
		// The cheat writes both balances during its first frame.
		Engine.Frame();
		Assert.Equal(5000, Pref("Money"));
		Assert.Equal(70, Pref("Diamonds"));
	}

	[Fact]
	public void MusicSwitchesForTheRaceAndSoundsPlayAtTheCamera ()
	{
		var music = Make<MusicManager>(m => { m.MenuSource = m.gameObject.AddComponent<AudioSource>(); m.RaceSource = m.gameObject.AddComponent<AudioSource>(); });
		Engine.Frame();
		// LowVolume swaps the menu source off and the race source on.
		music.SendMessage("LowVolume");
		Assert.False(music.MenuSource.enabled);
		Assert.True(music.RaceSource.enabled);
		Application.LoadLevel("ToonTrack");
		// The manager survives the level load.
		Engine.Frame();
		Assert.True(music);
		// HighVolume turns the menu source back on only when it is not already playing. Otherwise
		// both sources end disabled.
		music.MenuSource.isPlaying = true;
		music.SendMessage("HighVolume");
		Assert.False(music.RaceSource.enabled);
		Assert.False(music.MenuSource.enabled);
		music.MenuSource.isPlaying = false;
		music.SendMessage("HighVolume");
		Assert.True(music.MenuSource.enabled);

		var cam = Obj("Main Camera", true, "MainCamera");
		cam.AddComponent<Camera>();
		cam.transform.position = new Vector3(1, 2, 3);
		var coin = new AudioClip();
		Make<SoundManager>(s => s.CoinClip = new[] { coin });
		Engine.Frame();
		// The coin clip plays on a new "One shot audio" object placed at the main camera (z 3).
		SoundManager.instance.PlayingSound();
		var shot = GameObject.Find("One shot audio");
		Assert.Same(coin, shot.GetComponent<AudioSource>().played.Single());
		Assert.Equal(3, shot.transform.position.z);
	}

	[Fact]
	public void RotateSpinsAtItsSpeedPerSecond ()
	{
		var spin = Make<Rotate>(r => r.speed = new Vector3(0, 90, 0));
		Engine.Frame(0.1f);
		float start = spin.transform.eulerAngles.y;
		Engine.Frame(0.5f);
		// 90 degrees per second over 0.5 s turns the object by 45.
		Assert.Equal(start + 45, spin.transform.eulerAngles.y, 0.01f);
	}
}
