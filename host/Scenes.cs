// The two scenes the game loads, built in code as the engine would load them: the objects the scripts
// find by name or path, every field a script dereferences wired, and the handlers no script calls wired
// to NGUI buttons. Art and sound are blank placeholders.
using System.Collections.Generic;
using UnityEngine;

static class Scenes
{
	/// <summary>
	/// Program.Main calls this before the first LoadScene; the keys are the names the game passes
	/// when it loads a scene.
	/// </summary>
	public static void Register()
	{
		EngineLoop.scenes["preMenu"] = Menu;
		EngineLoop.scenes["preGame"] = Game;
	}

	// ---- helpers ----

	static GameObject Go(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0, float z = 0)
	{
		GameObject g = new GameObject(name);
		// The parent is set before localPosition, so x, y and z are relative to the parent. An
		// object made inactive here also hides its children.
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		g.SetActive(active);
		return g;
	}

	static T Script<T>(string name, GameObject parent, bool active = true) where T : Component
	{
		GameObject g = Go(name, parent, active);
		// Every scripted object gets a BoxCollider, so the enter, exit and collide commands have a
		// collider to use on it, and Touchable can see it as enabled.
		g.AddComponent<BoxCollider>();
		return g.AddComponent<T>();
	}

	static UILabel Label(string name, GameObject parent, string text = "")
	{
		UILabel l = Go(name, parent).AddComponent<UILabel>();
		l.text = text;
		return l;
	}

	/// <summary>
	/// Sprite widgets get no collider. They are only shown, never touched.
	/// </summary>
	static T Sprite<T>(string name, GameObject parent) where T : UIWidget { return Go(name, parent).AddComponent<T>(); }

	static GameObject Button(string name, GameObject parent, params EventDelegate[] handlers)
	{
		UIButton b = Script<UIButton>(name, parent);
		// Handlers are appended in the order given. The Close button of the game settings, for
		// example, calls closeSettings before hiding the panel.
		b.onClick.AddRange(handlers);
		return b.gameObject;
	}

	static GameObject Hold(string name, GameObject parent, MonoBehaviour target, string press, string release)
	{
		// A held control runs one named method on press and another on release. The throttle,
		// brake and steering buttons are built this way.
		UIEventTrigger t = Script<UIEventTrigger>(name, parent);
		t.onPress.Add(On(target, press));
		t.onRelease.Add(On(target, release));
		return t.gameObject;
	}

	static EventDelegate On(MonoBehaviour target, string method, object arg = null) { return new EventDelegate(target, method, arg); }
	static EventDelegate Do(EventDelegate.Callback callback) { return new EventDelegate(callback); }
	/// <summary>
	/// The lambda keeps g and state, so every click sets the same object to the same state.
	/// </summary>
	static EventDelegate Toggle(GameObject g, bool state) { return Do(() => NGUITools.SetActive(g, state)); }

	static T Asset<T>(string path) where T : Object { return (T)Resources.Load(path, typeof(T)); }

	static GameObject[] Children(GameObject parent, params string[] names)
	{
		// Each name becomes one empty, active child at the parent's origin, returned in the order
		// of the names.
		return System.Array.ConvertAll(names, n => Go(n, parent));
	}

	/// <summary>
	/// Menu and Game index the result from 0 to 2 and pair each index with a truck page or truck
	/// object. The assets under Trucks must therefore number at least three.
	/// </summary>
	static SingleTruck[] Trucks() { return System.Array.ConvertAll(Resources.LoadAll("Trucks", typeof(SingleTruck)), o => (SingleTruck)o); }

	static StarSlider Stars(string name, GameObject parent)
	{
		StarSlider s = Go(name, parent).AddComponent<StarSlider>();
		s.fromValue = Label("From", s.gameObject);
		s.toValue = Label("To", s.gameObject);
		s.bgSlider = Sprite<UI2DSprite>("Background", s.gameObject);
		// Only the background bar gets a width of 200; the full bar keeps its default size.
		s.bgSlider.width = 200;
		s.fullSlider = Sprite<UI2DSprite>("Full", s.gameObject);
		return s;
	}

	static ModeLocked Locked(string name, GameObject parent)
	{
		ModeLocked l = Go(name, parent).AddComponent<ModeLocked>();
		l.fromValue = Label("From", l.gameObject);
		l.toValue = Label("To", l.gameObject);
		return l;
	}

	static GameObject PaymentInfo(GameObject parent)
	{
		// The payment popup starts inactive. The menu places it at the root, and the game places
		// it under UI.
		BuyInfoPopup p = Script<BuyInfoPopup>("PaymentInfo", parent, false);
		p.label = Label("Label", p.gameObject);
		return p.gameObject;
	}

	static void RatePopups()
	{
		// The rating, store and feedback popups all start inactive under Rate. Each Later, Ok or
		// Send script is given the one popup it acts on. Both scenes build this same set.
		Rate rate = Go("Rate").AddComponent<Rate>();
		RatePopup popup = Go("RatePopup", rate.gameObject, false).AddComponent<RatePopup>();
		popup.stars = Script<UISlider>("Stars", popup.gameObject);
		Script<SendRate>("Send", popup.gameObject).ratePopup = popup;
		// Close hides only the first rating popup, not the store or feedback popup.
		Button("Close", popup.gameObject, Toggle(popup.gameObject, false));
		popup.storePopup = Go("StoreRate", rate.gameObject, false).AddComponent<ItunesRatePopup>();
		popup.storePopup.url = "market://details?id=truckparking";
		Script<ItunesRateLater>("Later", popup.storePopup.gameObject).popup = popup.storePopup;
		Script<ItunesRateOk>("Ok", popup.storePopup.gameObject).popup = popup.storePopup;
		popup.formPopup = Go("Feedback", rate.gameObject, false).AddComponent<FormPopup>();
		popup.formPopup.url = "mailto:feedback@truckparking?subject=Feedback";
		Script<FormRateLater>("Later", popup.formPopup.gameObject).popup = popup.formPopup;
		Script<FormRateSend>("Send", popup.formPopup.gameObject).popup = popup.formPopup;
		rate.ratePopup = popup;
	}

	/// <summary>Music, sound and sensitivity bars, the controls layout and the gear shift.</summary>
	static void Settings(GameObject panel, bool stepButtons)
	{
		// One scroll bar is made per ScrollType value and named after it, so each setting has its
		// own path under the panel.
		foreach (CustomSettingsScroll.ScrollType type in System.Enum.GetValues(typeof(CustomSettingsScroll.ScrollType)))
		{
			GameObject bar = Go(type.ToString(), panel);
			bar.AddComponent<BoxCollider>();
			bar.AddComponent<UIScrollBar>();
			// The menu's options use SettingsScroll with Up and Down buttons that step by 0.1. The
			// in-game settings panel uses CustomSettingsScroll with no step buttons.
			if (stepButtons)
			{
				SettingsScroll s = bar.AddComponent<SettingsScroll>();
				s.type = type;
				s.stepValue = 0.1f;
				Button("Up", bar, On(s, "up"));
				Button("Down", bar, On(s, "down"));
			}
			else
				bar.AddComponent<CustomSettingsScroll>().type = type;
		}
		GameObject layouts = Go("Layouts", panel);
		// The Prev and Next layout buttons share one Layouts object, so both change the same
		// layout display.
		foreach (ControlsPanel.ButtonType t in new[] { ControlsPanel.ButtonType.PREV, ControlsPanel.ButtonType.NEXT })
		{
			ControlsPanel c = Script<ControlsPanel>("Controls" + (t == ControlsPanel.ButtonType.PREV ? "Prev" : "Next"), panel);
			c.buttonType = t;
			c.controlPanel = layouts;
		}
		ChangeGearShift gear = Script<ChangeGearShift>("GearShift", panel);
		// Easy and Pro are both active when built; ChangeGearShift is left to choose between them.
		gear.easy = Go("Easy", gear.gameObject);
		gear.pro = Go("Pro", gear.gameObject);
	}

	// ---- preMenu ----

	static void Menu()
	{
		MenuController mc = Go("MenuController").AddComponent<MenuController>();
		// The Store component sits on the controller's own object rather than on a child.
		mc.store = mc.gameObject.AddComponent<Store>();
		mc.music = Asset<AudioClip>("Sounds/menu");
		Go("MenuCamera").AddComponent<MenuCamera>();
		mc.paymentInfoPanel = PaymentInfo(null);
		RatePopups();
		SingleTruck[] trucks = Trucks();

		GameObject menuGo = Go("Menu");
		Menu menu = menuGo.AddComponent<Menu>();
		GameObject main = Go("Main", menuGo);
		menu.mainPanel = main;
		menu.starsCount = Label("Stars", main);
		Overlay overlay = Script<Overlay>("MenuOpen", main);
		menu.menuOpen = overlay.gameObject;
		// MenuClose calls OnTweenFinish on the overlay object that MenuOpen points to, so the two
		// buttons act on one overlay.
		menu.menuClose = Button("MenuClose", main, On(overlay, "OnTweenFinish"));
		menu.menuOpen.AddComponent<UI2DSprite>();
		menu.menuClose.AddComponent<UI2DSprite>();
		// Back, HelpBack and LevelBack are hidden a few steps below. Until a menu script shows
		// them, Touchable refuses a click on any of them as inactive.
		menu.back = Button("Back", menuGo, On(menu, "ShowMenu"));
		menu.helpback = Button("HelpBack", menuGo, On(menu, "CloseHelp"));
		RemoveAdsButton removeAds = Script<RemoveAdsButton>("RemoveAds", main);
		removeAds.removeAdsObject = Asset<Inapp>("Inapps/RemoveAds");
		menu.removeAds = removeAds;

		// Level grid of a mode
		LevelsSelection ls = Go("LevelsSelection", menuGo, false).AddComponent<LevelsSelection>();
		ls.headerName = Label("Header", ls.gameObject);
		ls.truckIcons = Children(ls.gameObject, "Truck_1", "Truck_2", "Truck_3");
		ls.slider = Stars("Stars", ls.gameObject);
		GameObject grid = Go("Grid", ls.gameObject);
		// Every one of the eight level cells has three star sprites and shares the same on and off
		// star assets.
		for (int i = 1; i <= 8; i++)
		{
			LevelElement e = Script<LevelElement>("Level_" + i, grid);
			e.locked = Go("Locked", e.gameObject);
			e.levelNumber = Label("Number", e.gameObject);
			e.backgroundLocked = Go("BackgroundLocked", e.gameObject);
			e.backgroundUnlocked = Go("BackgroundUnlocked", e.gameObject);
			e.badge = Go("Badge", e.gameObject);
			e.stars = new[] { Sprite<UI2DSprite>("Star_1", e.gameObject), Sprite<UI2DSprite>("Star_2", e.gameObject), Sprite<UI2DSprite>("Star_3", e.gameObject) };
			e.activeStar = Asset<Sprite>("Images/star_on");
			e.inactiveStar = Asset<Sprite>("Images/star_off");
		}
		// LevelBack first hides the level grid and then calls ShowBack, in that order.
		menu.levelback = Button("LevelBack", menuGo, Toggle(ls.gameObject, false), On(menu, "ShowBack"));
		menu.back.SetActive(false);
		menu.helpback.SetActive(false);
		menu.levelback.SetActive(false);

		// Mode info popup
		ModeInfoPopup info = Go("ModeInfo", menuGo, false).AddComponent<ModeInfoPopup>();
		menu.infoPopup = info;
		info.locked = Locked("Locked", info.gameObject);
		info.lockedIcon = Go("LockedIcon", info.gameObject);
		info.name = Label("Name", info.gameObject);
		info.description = Label("Description", info.gameObject);
		info.lockedBackground = Go("LockedBackground", info.gameObject);
		info.unlockedBackground = Go("UnlockedBackground", info.gameObject);
		info.lockedButtons = Go("LockedButtons", info.gameObject);
		// Unlock and BuyAll sit under LockedButtons, while Play sits directly under the popup.
		Button("Unlock", info.lockedButtons, On(info, "UnlockCurrentMode"));
		BuyAllModes buyAll = Script<BuyAllModes>("BuyAll", info.lockedButtons);
		buyAll.allModes = Asset<Inapp>("Inapps/AllModes");
		buyAll.info = info;
		info.unlockedButtons = Go("UnlockedButtons", info.gameObject);
		info.playButton = Button("Play", info.gameObject, On(info, "PlayCurrentMode"));
		info.difficulties = Children(info.gameObject, "Degree_1", "Degree_2", "Degree_3");
		Button("Close", info.gameObject, On(info, "Close"));

		// Modes by truck
		ModeSelection ms = Go("ModeSelection", menuGo).AddComponent<ModeSelection>();
		// The fade starts disabled in tween group 1. The Play button's UIPlayTween targets this
		// object with the same group, so clicking Play runs this 0.3-second fade, which then calls
		// OnFinished on ModeSelection.
		TweenAlpha fade = ms.gameObject.AddComponent<TweenAlpha>();
		fade.from = 0;
		fade.duration = 0.3f;
		fade.tweenGroup = 1;
		fade.enabled = false;
		fade.onFinished.Add(On(ms, "OnFinished"));
		info.modeSelection = ms;
		ms.popup = info;
		ms.levelsSelection = ls;
		ModeScroll scroll = Go("Scroll", ms.gameObject).AddComponent<ModeScroll>();
		// The scroll view lets Scroll itself pass Touchable's screen check. Its pages do not get
		// that exemption.
		scroll.gameObject.AddComponent<UIScrollView>();
		scroll.trucks = trucks;
		scroll.upArrow = Button("Up", ms.gameObject, On(scroll, "moveUp"));
		scroll.downArrow = Button("Down", ms.gameObject, On(scroll, "moveDown"));
		ms.scroll = scroll;
		List<BuyVehicle> buyButtons = new List<BuyVehicle>();
		for (int t = 0; t < 3; t++)
		{
			// Pages are 600 apart downward: Truck_2 sits at y = -600 and Truck_3 at y = -1200.
			// Touchable refuses objects on those pages whenever half the screen height is under
			// their distance.
			GameObject page = Go("Truck_" + (t + 1), scroll.gameObject, y: -600 * t);
			VehicleBadge badge = Go("Badge", page).AddComponent<VehicleBadge>();
			badge.truck = trucks[t];
			badge.active = Go("Unlocked", badge.gameObject);
			badge.inactive = Go("Locked", badge.gameObject);
			BuyVehicle buy = Script<BuyVehicle>("Buy", page);
			buy.truck = trucks[t];
			buyButtons.Add(buy);
			foreach (SingleMode mode in Resources.LoadAll("Modes", typeof(SingleMode)))
			{
				// A mode is matched to a page by comparing its truck with the loaded truck asset
				// itself, so each mode appears only on its own truck's page.
				if (mode.truck != trucks[t]) continue;
				// The first eight characters of the mode asset name are dropped and spaces removed
				// to make the object's name, so every mode name must be at least eight characters
				// long.
				ModeElement e = Script<ModeElement>(mode.name.Substring(8).Replace(" ", ""), page);
				e.mode = mode;
				e.isFreeride = mode.difficulty == Modes.ModeTypes.FREE_RIDE;
				e.name = Label("Name", e.gameObject);
				e.buyButton = Button("Buy", e.gameObject, On(e, "ShowInfo"));
				e.backgroundLocked = Go("BackgroundLocked", e.gameObject);
				e.backgroundUnlocked = Go("BackgroundUnlocked", e.gameObject);
				e.levelProgress = Go("Progress", e.gameObject);
				e.locked = Locked("Locked", e.gameObject);
				e.slider = Stars("Stars", e.gameObject);
				e.difficulties = Children(e.gameObject, "Degree_1", "Degree_2", "Degree_3");
				Script<ModeInfoButton>("Info", e.gameObject).element = e;
			}
		}
		// The buy buttons follow truck order, one per page.
		ms.buyButtons = buyButtons.ToArray();

		// Truck carousel of the start screen
		CarSelection cars = Go("Trucks", main).AddComponent<CarSelection>();
		// The three vehicle children and the truck assets are matched by index.
		cars.trucks = Children(cars.gameObject, "Vehicle_1", "Vehicle_2", "Vehicle_3");
		cars.trucksObjects = trucks;
		TankPlay play = Script<TankPlay>("Play", main);
		play.menu = menu;
		UIPlayTween showModes = play.gameObject.AddComponent<UIPlayTween>();
		showModes.tweenTarget = ms.gameObject;
		showModes.tweenGroup = 1;
		// ResetOnPlay lets the fade restart from its beginning each time Play is clicked.
		showModes.resetOnPlay = true;
		cars.playButton = play.gameObject;
		cars.unlockButton = Go("Unlock", main).AddComponent<StarCount>();
		cars.unlockButton.from = Label("From", cars.unlockButton.gameObject);
		cars.unlockButton.to = Label("To", cars.unlockButton.gameObject);
		cars.buyScript = Script<VehicleBuy>("Buy", cars.unlockButton.gameObject);
		// The truck info popup is a root object and starts inactive. Its truck image sprite is
		// built inside it, not under the Info button.
		InfoPanel truckInfo = Go("TruckInfo", null, false).AddComponent<InfoPanel>();
		truckInfo.power = Go("Power", truckInfo.gameObject);
		truckInfo.speed = Go("Speed", truckInfo.gameObject);
		truckInfo.weight = Go("Weight", truckInfo.gameObject);
		truckInfo.handling = Go("Handling", truckInfo.gameObject);
		truckInfo.powerLabel = Label("PowerValue", truckInfo.gameObject);
		truckInfo.speedLabel = Label("SpeedValue", truckInfo.gameObject);
		truckInfo.weightLabel = Label("WeightValue", truckInfo.gameObject);
		truckInfo.handlingLabel = Label("HandlingValue", truckInfo.gameObject);
		Script<ClosePopup>("Close", truckInfo.gameObject).popup = truckInfo.gameObject;
		ShowTruckInfo showInfo = Script<ShowTruckInfo>("Info", main);
		showInfo.infoPopup = truckInfo;
		showInfo.truckImage = Sprite<UISprite>("Image", truckInfo.gameObject);
		// The info button component shares its object with ShowTruckInfo, so both are on the
		// touched object.
		cars.infoButton = showInfo.gameObject.AddComponent<UIInfoButton>();
		Button("Next", main, On(cars, "ShowNext"));
		Button("Prev", main, On(cars, "ShowPrev"));

		// Side menu, options, help, about, quit
		GameObject side = Go("MenuOverlay");
		mc.menuOverlay = side;
		Script<ShowSettings>("Settings", side);
		Script<ShowHelp>("Help", side);
		Script<ShowRate>("Rate", side);
		Script<ShowScore>("Leaderboard", side);
		Script<ShowAchievements>("Achievements", side);
		Script<RestorePurchases>("Restore", side);
		Button("RestoreAll", side, On(mc, "restoreInapps"));
		Script<RemoveAds>("RemoveAds", side);
		mc.infoPopup = Go("About", null, false);
		Button("About", side, On(mc, "openInfo"));
		Button("Close", mc.infoPopup, On(mc, "closeInfo"));
		// Quit only activates Exit. Whatever AfterMenu does begins from that activation.
		GameObject exit = Go("Exit", null, false);
		exit.AddComponent<AfterMenu>();
		Button("Quit", side, Toggle(exit, true));
		mc.optionsPopup = Go("Options", null, false);
		Settings(mc.optionsPopup, true);
		// Both option buttons receive this one label object, which starts at the text "1".
		GameObject option = Label("Option", mc.optionsPopup, "1").gameObject;
		foreach (SettingsControllerButtonsClick.ButtonType t in new[] { SettingsControllerButtonsClick.ButtonType.PREV, SettingsControllerButtonsClick.ButtonType.NEXT })
		{
			// The objects are named from the enum values, such as "OptionPREV" and "OptionNEXT".
			SettingsControllerButtonsClick b = Script<SettingsControllerButtonsClick>("Option" + t, mc.optionsPopup);
			b.buttonType = t;
			b.controlsTxt = option;
		}
		Button("Close", mc.optionsPopup, On(mc, "closeOptions"));
		mc.helpPopup = Go("Help", null, false);
		mc.helpPanel = Go("View", mc.helpPopup);
		// The help view has a collider and a scroll view, so it can be touched and dragged while
		// its screens move.
		mc.helpPanel.AddComponent<BoxCollider>();
		mc.helpPanel.AddComponent<UIScrollView>();
		GameObject screens = Go("Screens", mc.helpPanel);
		mc.centerComp = screens.AddComponent<UICenterOnChild>();
		// The centring component reports its end of movement through the controller's onFinish.
		mc.centerComp.onFinished = mc.onFinish;
		// The five help screens are 900 apart in x, which puts Screen_5 at 3600.
		for (int i = 1; i <= 5; i++) Go("Screen_" + i, screens, x: 900 * (i - 1));
		mc.helpLeftArrow = Button("Left", mc.helpPopup, On(mc, "prevHelp"));
		mc.helpRightArrow = Button("Right", mc.helpPopup, On(mc, "nextHelp"));

		// Career runs last because it adds its button to the Main panel built above.
		Career(mc, main);
	}

	/// <summary>The career menu: truck, difficulty, then weather and level, sliding panel by panel.</summary>
	static void Career(MenuController mc, GameObject main)
	{
		// The career root starts inactive. CareerButton shows it and Close hides it again.
		GameObject career = Go("Career", null, false);
		Button("CareerButton", main, Toggle(career, true));
		Button("Close", career, Toggle(career, false));

		GameObject truckPanel = Go("TruckPanel", career);
		mc.trucksPanel = Go("Trucks", truckPanel);
		for (int t = 1; t <= 3; t++)
		{
			// Truck pages are 900 apart. Each Select script gets truck type t - 1, so page 1 is
			// type 0, along with the career mode.
			GameObject truckPage = Go("Truck_" + t, mc.trucksPanel, x: 900 * (t - 1));
			TruckSelection select = Script<TruckSelection>("Select", truckPage);
			select.truck = (Levels.TruckTypes)(t - 1);
			select.mode = Levels.Mods.CAREER;
			// The first truck has no badges label. Trucks 2 and 3 get one showing TRUCK_2 or
			// TRUCK_3.
			if (t == 1) continue;
			UILabel badges = Label("Badges", truckPage);
			badges.gameObject.AddComponent<BadgesInfo>().type = t == 2 ? BadgesInfo.BagdeType.TRUCK_2 : BadgesInfo.BagdeType.TRUCK_3;
		}
		mc.truckLeftArrow = Button("Left", truckPanel, On(mc, "prevTruck"));
		// The left arrow starts hidden because the first truck is the one shown.
		mc.truckLeftArrow.SetActive(false);
		mc.truckRightArrow = Button("Right", truckPanel, On(mc, "nextTruck"));

		// The three panels sit 1280 apart in x, at 0, 1280 and 2560. Objects on the difficulty
		// panel are at x = 1280 in the world, so Touchable refuses them until they are moved on
		// screen.
		GameObject difficultyPanel = Go("DifficultyPanel", career, x: 1280);
		DifficultySelection extreme = null;
		foreach (Levels.Difficulty d in new[] { Levels.Difficulty.NORMAL, Levels.Difficulty.RACING, Levels.Difficulty.EXTREME })
		{
			DifficultySelection ds = Script<DifficultySelection>(d.ToString(), difficultyPanel);
			ds.difficulty = d;
			ds.backgrounds = d == Levels.Difficulty.EXTREME ? Children(ds.gameObject, "Locked") : new GameObject[0];
			// EXTREME comes last in the array, so after the loop this holds the EXTREME selection,
			// the only one given a Locked background.
			extreme = ds;
		}
		UIExtremeModeUnlock extremeLock = Script<UIExtremeModeUnlock>("ExtremeLock", difficultyPanel);
		extremeLock.extremeMode = extreme.gameObject;
		FreeRide freeRide = Script<FreeRide>("FreeRide", difficultyPanel);
		freeRide.backgrounds = Children(freeRide.gameObject, "Locked");
		freeRide.visibleItems = Children(freeRide.gameObject, "Play");
		UnlockAllModes unlockAll = Script<UnlockAllModes>("UnlockAll", difficultyPanel);
		// UnlockAll points at the extreme lock object, not at the EXTREME selection itself, and at
		// FreeRide.
		unlockAll.extremeMode = extremeLock.gameObject;
		unlockAll.freerideMode = freeRide.gameObject;
		unlockAll.unlockedImage = Go("AllUnlocked", difficultyPanel);
		Label("ProBadges", difficultyPanel).gameObject.AddComponent<ProBadgesInfo>();
		Script<GoBack>("Back", difficultyPanel);

		GameObject levelsPanel = Go("LevelsPanel", career, x: 2560);
		levelsPanel.AddComponent<LevelsPanel>();
		// The level wrapper starts inactive, so its buttons cannot be touched until a script shows
		// it.
		mc.levelsWrapper = Go("Levels", levelsPanel, false);
		UILevelPaggination pager = Go("Grid", mc.levelsWrapper).AddComponent<UILevelPaggination>();
		pager.active = Asset<Sprite>("Images/page_on");
		pager.inactive = Asset<Sprite>("Images/page_off");
		for (int i = 1; i <= 8; i++)
		{
			// The buttons are numbered 1 to 8 in grid order, each with its three badges, three
			// backgrounds and a lock sprite.
			LevelSelection b = Script<LevelSelection>("Level_" + i, pager.gameObject);
			b.levelNumber = i;
			b.label = Label("Number", b.gameObject);
			b.cleanBadge = Go("CleanBadge", b.gameObject);
			b.parkingBadge = Go("ParkingBadge", b.gameObject);
			b.speedBadge = Go("SpeedBadge", b.gameObject);
			b.background = Go("Background", b.gameObject);
			b.backgroundGold = Go("BackgroundGold", b.gameObject);
			b.backgroundLocked = Go("BackgroundLocked", b.gameObject);
			b.lockSprite = Go("Lock", b.gameObject);
		}
		GameObject page = Go("Page", mc.levelsWrapper);
		Sprite<UI2DSprite>("Dot_1", page);
		Sprite<UI2DSprite>("Dot_2", page);
		// Like a difficulty, a weather goes on to the levels panel, one slide on.
		GameObject weather = Go("Weather", difficultyPanel);
		List<GameObject> weatherButtons = new List<GameObject>();
		foreach (Levels.LevelTypes type in System.Enum.GetValues(typeof(Levels.LevelTypes)))
		{
			WeatherSelection w = Script<WeatherSelection>(type.ToString(), weather);
			w.type = type;
			// Only NORMAL starts with On shown, Off hidden and no Locked background. Every other
			// weather starts the other way round and gets a Locked child.
			w.activeState = Go("On", w.gameObject, type == Levels.LevelTypes.NORMAL);
			w.inactiveState = Go("Off", w.gameObject, type != Levels.LevelTypes.NORMAL);
			w.backgrounds = type == Levels.LevelTypes.NORMAL ? new GameObject[0] : Children(w.gameObject, "Locked");
			weatherButtons.Add(w.gameObject);
			GameObject progress = Go("Progress", w.gameObject);
			// Only RAIN and SNOW get an unlock counter, each with its own Count label.
			if (type == Levels.LevelTypes.RAIN) progress.AddComponent<RainUnlockInfo>().label = Label("Count", progress).gameObject;
			if (type == Levels.LevelTypes.SNOW) progress.AddComponent<SnowUnlockInfo>().label = Label("Count", progress).gameObject;
		}
		// The full list exists only after the loop, so every weather button is given the same
		// array of all of them afterwards.
		foreach (GameObject b in weatherButtons) b.GetComponent<WeatherSelection>().buttons = weatherButtons.ToArray();
		Script<GoBack>("Back", levelsPanel).springPanel = pager;
		// The panel order matches their x offsets of 0, 1280 and 2560.
		mc.panels = new[] { truckPanel, difficultyPanel, levelsPanel };
	}

	// ---- preGame ----

	static void Game()
	{
		GameController gc = Go("GameController").AddComponent<GameController>();
		gc.skipInapp = Asset<Inapp>("Inapps/SkipLevel");
		gc.light = Go("Light").AddComponent<Light>();
		// Rain and snow effects start inactive.
		gc.rainParticle = Go("Rain", null, false);
		gc.snowParticle = Go("Snow", null, false);
		gc.rain = Asset<AudioClip>("Sounds/rain");
		gc.thunder = Asset<AudioClip>("Sounds/thunder");
		// The UI camera carries UICamera, and the player's view is a second camera that follows
		// the truck.
		Go("Camera").AddComponent<Camera>().gameObject.AddComponent<UICamera>();
		GameObject playerCamera = Go("PlayerCamera");
		playerCamera.AddComponent<Camera>();
		playerCamera.AddComponent<CameraFollow>();
		// The game scene builds the same rating popups as the menu.
		RatePopups();

		// Trucks; the third pulls a trailer
		SingleTruck[] assets = Trucks();
		Rigidbody trailerBody = null;
		gc.trucks = new Truck[3];
		for (int t = 0; t < 3; t++)
		{
			// Each truck starts inactive with a kinematic body of 8000 mass. The velocity command
			// and contacts act on these bodies.
			GameObject g = Go("Truck_" + (t + 1), null, false);
			Rigidbody body = g.AddComponent<Rigidbody>();
			body.mass = 8000;
			body.isKinematic = true;
			Truck truck = g.AddComponent<Truck>();
			truck.truckObject = assets[t];
			truck.newTruckType = assets[t].truck;
			JCar car = g.AddComponent<JCar>();
			// The front wheels are at z = 3 and two rear pairs at z = -2 and -3, all 1 to either
			// side.
			car.wheelFR = Go("WheelFR", g, x: 1, z: 3).transform;
			car.wheelFL = Go("WheelFL", g, x: -1, z: 3).transform;
			car.wheelBR = Go("WheelBR", g, x: 1, z: -2).transform;
			car.wheelBL = Go("WheelBL", g, x: -1, z: -2).transform;
			car.wheelBR2 = Go("WheelBR2", g, x: 1, z: -3).transform;
			car.wheelBL2 = Go("WheelBL2", g, x: -1, z: -3).transform;
			car.frontBar = Go("FrontBar", g).AddComponent<RollBar>();
			car.backBar = Go("BackBar", g).AddComponent<RollBar>();
			car.shiftCentre = Go("ShiftCentre", g, y: -1).transform;
			car.wheelDrive = JWheelDrive.Back;
			g.AddComponent<AudioSource>().clip = Asset<AudioClip>("Sounds/engine");
			g.AddComponent<MobileCarController>();
			g.AddComponent<Drivetrain>();
			g.AddComponent<CarDynamics>();
			g.AddComponent<AerodynamicResistance>();
			TruckLights lights = g.AddComponent<TruckLights>();
			lights.redLight = Go("RedLight", g, false);
			lights.whiteLight = Go("WhiteLight", g, false);
			gc.trucks[t] = truck;
			// Only the third truck (t = 2) goes on to build a trailer.
			if (t < 2) continue;
			// The trailer is a root object at z = -12, not a child of the truck. Its hitch trigger
			// sits at world z = -6, and the truck's hitch sits 4 behind the truck.
			GameObject trailer = Go("Trailer", null, true, 0, 0, -12);
			trailerBody = trailer.AddComponent<Rigidbody>();
			trailerBody.isKinematic = true;
			trailer.AddComponent<BoxCollider>();
			Trailer tr = trailer.AddComponent<Trailer>();
			tr.leg = Go("Leg", trailer);
			tr.sign = Go("Sign", trailer);
			Go("Hitch", trailer, z: 6).AddComponent<BoxCollider>().isTrigger = true;
			GameObject hitch = Go("Hitch", g, z: -4);
			hitch.AddComponent<BoxCollider>().isTrigger = true;
			hitch.AddComponent<TrailerJoint>().truck = truck;
			truck.trailer = trailer;
		}
		gc.truck = gc.trucks[0].gameObject;

		// A level object per career level
		Levels levels = Go("Levels").AddComponent<Levels>();
		// The array is indexed from 0, so level n goes into levels[n - 1].
		levels.levels = new GameObject[72];
		for (int n = 1; n <= 72; n++)
		{
			// Each level is 1000 further along z: Level_1 at 1000 and Level_72 at 72000.
			GameObject level = Go("Level_" + n, null, true, 0, 0, 1000 * n);
			// The asset number is padded to two digits, so level 7 loads "Levels/Level_07".
			level.AddComponent<GameLevel>().level = Asset<SingleLevel>("Levels/Level_" + n.ToString("00"));
			GameObject checkpoints = Go("Checkpoints", level);
			for (int c = 1; c <= 2; c++)
			{
				// The two checkpoints are triggers at z = 12 and 24 inside their level.
				GameObject cp = Go("Checkpoint_" + c, checkpoints, z: 12 * c);
				cp.AddComponent<BoxCollider>().isTrigger = true;
				cp.AddComponent<Renderer>();
				cp.AddComponent<CheckPoint>();
			}
			GameObject objective = Go("Objective", level, z: 45);
			objective.AddComponent<BoxCollider>().isTrigger = true;
			Go("Quad", objective);
			Go("TruckPosition", level);
			// The && binds before the ||, so levels 41 to 48 and 57 to 72 carry a trailer: 24
			// levels in all. Level 45 and 60 qualify; 50 does not.
			bool trailerLevel = n > 40 && n <= 48 || n > 56;
			if (trailerLevel) Go("TrailerPosition", level, z: 20);
			// The obstacle has a non-kinematic body, so it can be pushed, and a tag that marks it
			// as an obstacle.
			GameObject obstacle = Go("Obstacle", level, x: 6, z: 30);
			obstacle.tag = "Obstacle";
			obstacle.AddComponent<BoxCollider>();
			obstacle.AddComponent<Rigidbody>();
			obstacle.AddComponent<Obstacle>();
			levels.levels[n - 1] = level;
		}

		// Tutorial zones and their tips
		GameObject ui = Go("UI");
		// The tutorial root sits at z = 1010, 10 past the origin of level 1.
		UITutorial tutorial = Go("Tutorial", null, true, 0, 0, 1010).AddComponent<UITutorial>();
		GameObject tips = Go("Tips", ui);
		tutorial.steps = new[] { Go("Drive", tips, false), Go("Park", tips, false) };
		foreach (GameObject step in tutorial.steps)
		{
			// Each tip gets a trigger zone of the same name under the tutorial root, so a zone's
			// name matches its tip.
			GameObject zone = Go(step.name, tutorial.gameObject);
			zone.AddComponent<BoxCollider>().isTrigger = true;
			zone.AddComponent<TutorialCollider>();
		}
		Button("Next", tips, On(tutorial, "nextStep"));
		Button("Hide", tips, On(tutorial, "hideStep"));
		FreerideTutorial freeRideTips = Go("FreeRideTips", ui).AddComponent<FreerideTutorial>();
		freeRideTips.tutorial = Go("Tip", freeRideTips.gameObject);

		// On-screen controls, one layout each: LEFT, RIGHT, WHEEL, TILE
		Controllers ctrl = Go("Controlls").AddComponent<Controllers>();
		GameObject controls = Go("Controls", ui);
		gc.controllersUI = new GameObject[4];
		string[] layouts = { "Left", "Right", "Wheel", "Tile" };
		// Layout index i matches gc.controllersUI[i]. Wheel (2) gets a steering wheel instead of
		// steer buttons, and Tile (3) keeps the steer buttons and adds TileController.
		for (int i = 0; i < 4; i++)
		{
			GameObject layout = Go(layouts[i], controls, false);
			Hold("Throttle", layout, ctrl, "setThrottle", "unsetThrottle");
			Hold("HandBrake", layout, ctrl, "setHandBrake", "unsetHandBrake");
			if (i == 2)
				Script<SteeringWheelKZ>("SteeringWheel", layout);
			else
			{
				Hold("SteerLeft", layout, ctrl, "setSteerLeft", "unsetSteerLeft");
				Hold("SteerRight", layout, ctrl, "setSteerRight", "unsetSteerRight");
			}
			if (i == 3) layout.AddComponent<TileController>().ctrl = ctrl;
			gc.controllersUI[i] = layout;
		}
		// The gear shift starts inactive; GameController holds it through gearShift.
		GearShift gear = Script<GearShift>("GearShift", ui, false);
		gear.handle = Go("Handle", gear.gameObject);
		gc.gearShift = gear.gameObject;

		GameObject cameras = Go("Cameras", ui);
		string[] views = { "Bottom", "Top", "LeftSide", "RightSide" };
		gc.orientations = new UICameraOrientation[4];
		for (int i = 0; i < 4; i++)
		{
			// Each view's orientation equals its array index: Bottom 0, Top 1, LeftSide 2,
			// RightSide 3.
			UICameraOrientation o = Script<UICameraOrientation>(views[i], cameras);
			o.gameObject.AddComponent<UI2DSprite>();
			o.orientation = i;
			o.name = views[i];
			o.active = Asset<Sprite>("Images/camera_on");
			o.inactive = Asset<Sprite>("Images/camera_off");
			gc.orientations[i] = o;
		}

		gc.uiTimer = Go("Timer", ui).AddComponent<UITimer>();
		gc.uiTimer.label = Label("Time", gc.uiTimer.gameObject);
		gc.uiTimer.badge = Go("SpeedBadge", gc.uiTimer.gameObject);
		UIObstacle obstacleUI = Go("UIObstacle").AddComponent<UIObstacle>();
		obstacleUI.popup = Go("Penalty", obstacleUI.gameObject);
		obstacleUI.label = Label("Points", obstacleUI.popup);
		AchievementsUnlocked unlocked = Go("Unlocked", ui).AddComponent<AchievementsUnlocked>();
		unlocked.popup = Go("Popup", unlocked.gameObject);
		unlocked.label = Label("Text", unlocked.popup);
		Button("Close", unlocked.popup, On(unlocked, "ClosePopup"));
		gc.achievementUnlocked = unlocked;
		// The stop engine and attach trailer buttons are active from the start.
		gc.stopEngine = Button("StopEngine", ui, On(gc, "uiStopEngine"));
		gc.attachTrailer = Button("AttachTrailer", ui, On(gc, "uiAttachTrailer"));
		gc.infoPanel = PaymentInfo(ui);

		// Pause, confirm, settings
		gc.pausePanel = Go("PausePanel", ui, false);
		gc.pausePanel.AddComponent<PausePanel>();
		Script<ShowPausePanel>("Pause", ui).panel = gc.pausePanel;
		Button("Restart", ui, On(gc, "openRestartConfirm"));
		gc.settingsPanel = Go("Settings", ui, false);
		Settings(gc.settingsPanel, false);
		// Close calls closeSettings first and then hides the panel.
		Button("Close", gc.settingsPanel, On(gc, "closeSettings"), Toggle(gc.settingsPanel, false));
		Button("SettingsButton", ui, On(gc, "openSettings"));
		UIConfirmPopup confirm = Go("Confirm", ui, false).AddComponent<UIConfirmPopup>();
		confirm.pausePanel = gc.pausePanel;
		gc.confirmPanel = confirm.gameObject;
		foreach (ConfirmButton.ButtonType t in new[] { ConfirmButton.ButtonType.YES, ConfirmButton.ButtonType.NO })
		{
			// Yes and No each hold their type and the same confirm popup.
			ConfirmButton b = Script<ConfirmButton>(t == ConfirmButton.ButtonType.YES ? "Yes" : "No", confirm.gameObject);
			b.type = t;
			b.popup = confirm;
		}
		Script<ResumeGame>("Resume", gc.pausePanel).pausePanel = gc.pausePanel;
		Script<ShowConfirm>("Restart", gc.pausePanel).confirmPanel = confirm.gameObject;
		Script<GoToMenu>("Menu", gc.pausePanel);
		Script<GameShowSettings>("Settings", gc.pausePanel).settingsPanel = gc.settingsPanel;
		Script<SkipLevel>("Skip", gc.pausePanel);
		Button("Restore", gc.pausePanel, On(gc, "restoreInapps"));

		// Skip offer
		SkipPanel skip = Go("Skip", ui, false).AddComponent<SkipPanel>();
		skip.priceLabel = Label("Price", skip.gameObject, "0.99");
		Button("Buy", skip.gameObject, On(skip, "buy"));
		Button("Watch", skip.gameObject, On(skip, "watch"));
		Button("Close", skip.gameObject, On(skip, "hidePopup"));

		// End of a level
		EndPanel end = Go("EndPanel", ui, false).AddComponent<EndPanel>();
		gc.endPanel = end.gameObject;
		GameObject score = Go("Score", end.gameObject);
		// Each score field is an array of exactly one label, and each badge and bar an array of
		// exactly one child.
		end.targetTimeLabel = new[] { Label("TargetTime", score) };
		end.timerLabel = new[] { Label("Time", score) };
		end.timescoreLabel = new[] { Label("TimePoints", score) };
		end.cleanLabel = new[] { Label("CleanPoints", score) };
		end.precisionLabel = new[] { Label("PrecisionPoints", score) };
		end.sumLabel = new[] { Label("Total", score) };
		end.cleanBadge = Children(score, "CleanBadge");
		end.speedBadge = Children(score, "SpeedBadge");
		end.parkingBadge = Children(score, "ParkingBadge");
		end.cleanSlider = Children(score, "CleanBar");
		end.speedSlider = Children(score, "SpeedBar");
		end.parkingSlider = Children(score, "ParkingBar");
		// The win and lost panels are both active, but they stay hidden under the inactive end
		// panel until it is shown.
		end.gameWinPanel = Go("Win", end.gameObject);
		end.gameLostPanel = Go("Lost", end.gameObject);
		end.highscore = Go("HighScore", end.gameWinPanel);
		end.nextLevel = Script<NextLevel>("Next", end.gameWinPanel).gameObject;
		Script<FacebookShare>("Share", end.gameWinPanel);
		Script<SkipButton>("Skip", end.gameLostPanel).skipPanel = skip.gameObject;
		Script<RestartLevel>("Restart", end.gameObject);
		Script<GoToMenu>("Menu", end.gameObject);
		Script<ShowAd>("MoreGames", end.gameObject);
		Script<GameShowScore>("Leaderboard", end.gameObject);
		Button("Achievements", end.gameObject, On(gc, "showAchievements"));
		Button("Rate", end.gameObject, On(gc, "showRate"));
	}
}
