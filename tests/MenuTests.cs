/*
 * Drives the start menu, its overlay and the career screens through Play command scripts, and
 * checks the printed states and saved prefs. Most cases start from empty prefs; a few seed
 * finished levels through Play.Stars to open locked trucks or modes. Absent keys read as -1
 * through Play.Int, which several cases use to prove nothing was saved.
 */
using Xunit;

/// <summary>The menu's jobs, typed into the running game.</summary>
public class MenuTests
{
	[Fact]
	public void M1_OpenMenu()
	{
		// From fresh prefs, the menu starts its ad and looped music, shows zero stars and keeps
		// the second truck hidden.
		Play p = new Play("show Menu/Main\nshow Menu/Main/Trucks/Vehicle_2");
		p.Shows("[ads] showing menu ad");
		p.Shows("[audio] SoundManager plays menu (loop)");
		p.Shows("  Menu/Main/Stars: \"0\"");
		p.Shows("Menu/Main/Trucks/Vehicle_2: inactive");
	}

	[Fact]
	public void M2_BrowseTrucksAndTheirInfo()
	{
		// Next shows truck 2 with a requirement of 0 of 20 stars and Play hidden; Prev returns to
		// truck 1, where Play shows again.
		Play p = new Play("click Menu/Main/Next\nshow Menu/Main/Trucks/Vehicle_2\nshow Menu/Main/Unlock\nshow Menu/Main/Play\n"
			+ "click Menu/Main/Info\nshow TruckInfo\nclick TruckInfo/Close\nshow TruckInfo\nclick Menu/Main/Prev\nshow Menu/Main/Play");
		p.Shows("Menu/Main/Trucks/Vehicle_2: active");
		p.Shows("  Menu/Main/Unlock/From: \"0\"\n  Menu/Main/Unlock/To: \"20\"");
		p.Shows("Menu/Main/Play: inactive");
		p.Shows("TruckInfo: active");
		p.Shows("  TruckInfo/Image: sprite truck1");
		p.Shows("TruckInfo: inactive");
		p.Shows("Menu/Main/Play: active");
	}

	[Fact]
	public void M3_ChooseModeAndLevelAndStartIt()
	{
		const string truck3 = "Menu/ModeSelection/Scroll/Truck_3/Normal";
		// Truck 3's button is off the screen, so its click is refused, and the refused argument
		// makes Play strip exactly that error. Level 2 is locked, with hidden stars, so its click
		// starts nothing and level 1 loads next.
		Play p = new Play("click Menu/Main/Play\nwait 0.5\nclick " + truck3 + "\nclick Menu/ModeSelection/Scroll/Truck_1/Normal\nshow Menu/LevelsSelection\n"
			+ "click Menu/LevelsSelection/Grid/2\nclick Menu/LevelsSelection/Grid/1\nshow Level_1", refused: truck3 + " is off the screen");
		p.Shows("error: refused: " + truck3 + " is off the screen");
		p.Shows("  Menu/LevelsSelection/Header: \"Truck 1 Normal\"");
		p.Shows("  Menu/LevelsSelection/Grid/1/Star_1: sprite star_off");
		p.Shows("  Menu/LevelsSelection/Grid/2/Star_1 (hidden)");
		p.Shows("[engine] scene preGame loaded");
		p.Shows("Level_1: active");
		// 20 stars open truck 2 and its Normal mode, whose first level opens with it.
		Play truck2 = new Play(Play.ToModeLevels(2, "Normal") + "click Menu/LevelsSelection/Grid/17\nshow Level_17", Play.Stars(7));
		truck2.Shows("Level_17: active");
	}

	[Fact]
	public void M4_CareerByTruckDifficultyAndWeatherWithBackNavigation()
	{
		// Selecting truck 2 and RACING saves RACING_NORMAL_TRUCK_2_Unlock_1, and only level 1 gets
		// a number. Rain goes to a payment that fails, so rain_unlocked stays absent (-1). The
		// Back clicks lead from levels to difficulty to the truck panel.
		Play p = new Play("click Menu/Main/CareerButton\nshow Career/TruckPanel/Left\nclick Career/TruckPanel/Right\nwait 0.5\nclick Career/TruckPanel/Trucks/Truck_2/Select\nwait 0.5\n"
			+ "show Career/DifficultyPanel\nclick Career/DifficultyPanel/RACING\nwait 0.5\nshow Career/LevelsPanel/Levels\n"
			+ "click Career/LevelsPanel/Back\nclick Career/LevelsPanel/Back\nwait 0.5\nclick Career/DifficultyPanel/Weather/RAIN\nshow PaymentInfo\nclick Career/DifficultyPanel/Back\nwait 0.5\nshow Career/TruckPanel");
		p.Shows("Career/TruckPanel/Left: inactive");
		p.Shows("Career/DifficultyPanel: active, at (0.0, 0.0, 0.0)");
		p.Shows("  Career/LevelsPanel/Levels/Grid/Level_1/Number: \"1\"\n  Career/LevelsPanel/Levels/Grid/Level_2/Number: \"\"");
		p.Shows("  PaymentInfo/Label: \"Payment failed\"");
		p.Shows("Career/TruckPanel: active, at (0.0, 0.0, 0.0)");
		Assert.Equal(1, p.Int("RACING_NORMAL_TRUCK_2_Unlock_1"));
		Assert.Equal(-1, p.Int("rain_unlocked"));
	}

	[Fact]
	public void M5_FreeRide()
	{
		// Without stars, Free Ride opens the mode info with Play hidden and no scene loads. With
		// Stars(8), it starts level 1 with the level objects off and the tips on, and the clock
		// still runs.
		Play locked = new Play(Play.ToModeLevels(1, "Normal/Info") + "click Menu/ModeInfo/Close\nclick Menu/ModeSelection/Scroll/Truck_1/FreeRide\nshow Menu/ModeInfo\nshow Menu/ModeInfo/Play");
		locked.Shows("Menu/ModeInfo: active");
		locked.Shows("Menu/ModeInfo/Play: inactive");
		locked.DoesNotShow("scene preGame");
		Play p = new Play(Play.ToModeLevels(1, "FreeRide") + "show Level_1\nshow UI/FreeRideTips/Tip\npress UI/Controls/Left/Throttle\nwait 1\nshow UI/Timer\nclick UI/Pause\nclick UI/PausePanel/Menu\n"
			+ Play.ToCareer(1) + "click Career/DifficultyPanel/NORMAL\nwait 0.5\nclick Career/LevelsPanel/Levels/Grid/Level_1\nshow Level_1", Play.Stars(8));
		p.Shows("[engine] scene preGame loaded");
		p.Shows("Level_1: inactive");
		p.Shows("UI/FreeRideTips/Tip: active");
		p.Shows("  UI/Timer/Time: \"00:01\"");
		p.Shows("Level_1: active");
	}

	[Fact]
	public void M6_BuyAnItemTheStoreRefusesAndRestore()
	{
		// Truck 2's Buy goes to a store that does not pay. The payment notice is hidden again
		// after 2.5 s, Restore finds no products, and nothing is saved for truck 2.
		Play p = new Play("click Menu/Main/Next\nclick Menu/Main/Unlock/Buy\nshow PaymentInfo\nshow Menu/Main/Play\nwait 2.5\nshow PaymentInfo\n"
			+ "click Menu/Main/MenuOpen\nclick MenuOverlay/RestoreAll\nshow PaymentInfo");
		p.Shows("[store] purchase of truck_2: not paid");
		p.Shows("  PaymentInfo/Label: \"Payment failed\"");
		p.Shows("Menu/Main/Play: inactive");
		p.Shows("PaymentInfo: inactive");
		p.Shows("[store] restore: 0 product(s)");
		Assert.Equal(-1, p.Int("truck_2_unlocked"));
	}

	[Fact]
	public void M7_HelpPagesAndPopups()
	{
		// Help pages sit 900 apart: two Right clicks move the view from 0 to -1800, and Left is
		// hidden on the first page.
		Play p = new Play("click Menu/Main/MenuOpen\nclick MenuOverlay/Help\nshow Help/Left\nclick Help/Right\nclick Help/Right\nwait 2\nshow Help/View\n"
			+ "drag Help/View -1300 0\nrelease Help/View\nwait 2\nshow Help/View\nclick Help/Left\nshow Help/Left\nclick Menu/HelpBack\nshow Help\n"
			+ "click MenuOverlay/About\nshow About\nclick About/Close\nshow About");
		p.Shows("Help/Left: inactive");
		p.Shows("Help/View: active, at (-1800.0, 0.0, 0.0)");
		p.Shows("Help/View: active, at (-900.0, 0.0, 0.0)");
		p.Shows("Help: inactive");
		p.Shows("About: active");
		p.Shows("About: inactive");
	}

	[Fact]
	public void M8_Settings()
	{
		// Two Music Down clicks give 0.8 and one Sound Down gives 0.9, so each step is 0.1 down
		// from 1.0. The level then shows the right-hand controls, the gear shift and settings bars
		// with the saved values.
		Play p = new Play("click Menu/Main/MenuOpen\nclick MenuOverlay/Settings\nclick Options/MUSIC/Down\nclick Options/MUSIC/Down\nclick Options/SOUND/Down\n"
			+ "click Options/SENSIVITY/Up\nclick Options/ControlsNext\nclick Options/GearShift\nclick Options/Close\n"
			+ Play.ToModeLevels(1, "Normal") + "click Menu/LevelsSelection/Grid/1\nwait 0.2\nshow UI/Controls/Right\nshow UI/GearShift\nclick UI/SettingsButton\nshow UI/Settings");
		// Compared to three decimal places, so float rounding from the 0.1 steps does not fail it.
		Assert.Equal(0.8f, p.Float("music_value"), 3);
		Assert.Equal(0.9f, p.Float("sound_value"), 3);
		Assert.Equal(1, p.Int("controller_right"));
		Assert.Equal(1, p.Int("Controlls_GearShift"));
		p.Shows("UI/Controls/Right: active");
		p.Shows("UI/GearShift: active");
		p.Shows("  UI/Settings/MUSIC: bar value 0.80");
		p.Shows("  UI/Settings/SENSIVITY: bar value 0.60");
	}

	[Fact]
	public void M9_RateLeaderboardAchievements()
	{
		// Dragging the stars to 0.4 leads to the feedback panel; dragging to 0.9 leads to the
		// store rating, which opens a market URL and saves rated as 1.
		Play p = new Play("click Menu/Main/MenuOpen\nclick MenuOverlay/Rate\ndrag Rate/RatePopup/Stars 0.4 0\nrelease Rate/RatePopup/Stars\n"
			+ "click Rate/RatePopup/Send\nshow Rate/Feedback\nclick Rate/Feedback/Later\nclick MenuOverlay/Rate\ndrag Rate/RatePopup/Stars 0.9 0\n"
			+ "release Rate/RatePopup/Stars\nclick Rate/RatePopup/Send\nclick Rate/StoreRate/Ok\nclick MenuOverlay/Leaderboard\nwait 1.1\nclick MenuOverlay/Achievements\nwait 1.1");
		p.Shows("Rate/Feedback: active");
		p.Shows("[engine] open URL market://");
		Assert.Equal(1, p.Int("rated"));
		p.Shows("[social] leaderboard shown");
		p.Shows("[social] achievements shown");
	}

	[Fact]
	public void M10_QuitAfterTheAd()
	{
		Play p = new Play("click Menu/Main/MenuOpen\nclick MenuOverlay/Quit\nwait 0.2\nshow Menu");
		// No "> " echo may fall between the ad and the quit line, and the later show is never
		// echoed, so the process ends before reading it.
		Assert.Matches("showing moregames ad[^>]*application quit", p.Output);
		p.DoesNotShow("> show Menu");
	}
}
