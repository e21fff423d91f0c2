/*
 * Plays whole game sessions through scripted commands and checks what they leave behind. Each case
 * builds one command script, often from ModeLevel1 and Play's helpers ToModeLevels, ToCareer,
 * WinLevels, Park and Stars. It hands that script, with optional seed PlayerPrefs JSON, to a new
 * Play, which runs the game process until it quits. It then asserts on the captured text and the
 * saved prefs. Shows only checks that text appears somewhere in the whole output, so assertion
 * order does not follow the script, unless the expected text runs on into the next echoed "> "
 * command. Each Play uses its own temporary prefs file, so cases share no saved state.
 */
using Xunit;

/// <summary>The game's jobs, typed into the running game.</summary>
public class GameTests
{
	/// <summary>
	/// Same steps as Play.ToModeLevels(1, "Normal"), where truck 1 adds no Down clicks, plus the
	/// grid click that enters level 1 of truck 1's Normal mode.
	/// </summary>
	const string ModeLevel1 = "click Menu/Main/Play\nwait 0.5\nclick Menu/ModeSelection/Scroll/Truck_1/Normal\nclick Menu/LevelsSelection/Grid/1\n";

	/// <summary>
	/// One long session: win levels 1 to 31, enter the career with rain on, then free ride, then
	/// the plain mode level, checking that the weather is off again in that last run.
	/// </summary>
	[Fact]
	public void G1_StartALevel()
	{
		// Rain opens once 32 levels are unlocked; level 16 opens truck 1's free ride.
		// Thunder comes every 20 to 40 scaled seconds, and a level runs at 0.9 of real time.
		Play p = new Play(Play.WinLevels(31) + "click UI/EndPanel/Menu\n" + Play.ToCareer(1) + "click Career/DifficultyPanel/Weather/RAIN\nwait 0.5\nshow Career/LevelsPanel/Levels/Grid\n"
			+ "click Career/LevelsPanel/Levels/Grid/Level_1\nshow Level_1\nshow Level_2\nshow Truck_1\nshow UI/Timer\nshow UI/Controls/Left\nshow UI/StopEngine\nshow Rain\nwait 45\n"
			+ "click UI/Pause\nclick UI/PausePanel/Menu\n" + Play.ToCareer(1) + "click Career/DifficultyPanel/FreeRide\nshow Level_1\nshow UI/FreeRideTips/Tip\n"
			+ "click UI/Pause\nclick UI/PausePanel/Menu\n" + ModeLevel1 + "show Rain");
		// WinLevels(31) wins levels 1-8 with truck 1 Normal, 9-16 truck 1 Racing, 17-24 truck 2
		// Normal and 25-31 truck 1 Extreme; that progress alone is expected to save rain_unlocked
		// as 1.
		Assert.Equal(1, p.Int("rain_unlocked"));
		// The rain levels must come from progress, never from a store purchase.
		p.DoesNotShow("purchase of unlock_rain_levels");
		p.Shows("  Career/LevelsPanel/Levels/Grid/Level_1/Number: \"1\"");
		p.Shows("Level_1: active");
		p.Shows("Level_2: inactive");
		p.Shows("Truck_1: active, at (0.0, 0.0, 1000.0)");
		// The clock reads zero right after entering the level, before any waiting.
		p.Shows("  UI/Timer/Time: \"00:00\"");
		p.Shows("UI/Controls/Left: active");
		// The stop-engine button stays hidden until the truck is parked and standing still.
		p.Shows("UI/StopEngine: inactive");
		p.Shows("Rain: active");
		p.Shows("[audio] SoundManager plays rain (loop)");
		// With thunder at most 40 scaled seconds apart and the level running at 0.9, the next clap
		// comes within about 44.4 real seconds, so wait 45 covers at least one.
		p.Shows("Play Thunder\n[audio] SoundManager plays thunder");
		// These three states are printed only by the later free-ride and mode-level shows, so the
		// whole-output search still pins them to those runs.
		p.Shows("Level_1: inactive");
		p.Shows("UI/FreeRideTips/Tip: active");
		p.Shows("Rain: inactive");
	}

	[Fact]
	public void G2_DriveWithTheOnScreenControls()
	{
		// The seeded prefs turn on the gear-shift control, so UI/GearShift exists in the level for
		// the last click.
		Play p = new Play(ModeLevel1 + "press UI/Controls/Left/Throttle\nwait 1\nshow UI/Timer\nrelease UI/Controls/Left/Throttle\n"
			+ "press UI/Controls/Left/SteerLeft\nwait 1\nshow Truck_1/WheelFR\nrelease UI/Controls/Left/SteerLeft\n"
			+ "show Truck_1/ShiftCentre\npress UI/Controls/Left/HandBrake\nshow Truck_1/RedLight\nrelease UI/Controls/Left/HandBrake\nshow Truck_1/RedLight\n"
			+ "click UI/GearShift\nwait 0.5\nshow UI/GearShift/Handle", "{\"ints\":{\"Controlls_GearShift\":1}}");
		p.Shows("Running");
		// One second of throttle gives 00:01, so the clock runs while driving.
		p.Shows("  UI/Timer/Time: \"00:01\"");
		// Accepts a yaw from 300.0 to 359.9 with the other two angles zero, since a left turn
		// reads as an angle just under 360.
		Assert.Matches("Truck_1/WheelFR: active, at [^\n]*, turned \\(0\\.0, 3[0-5][0-9]\\.[0-9], 0\\.0\\)", p.Output);
		p.Shows("Truck_1/ShiftCentre: active, at (0.0, -1.0, 1000.0)");
		// Together with the next line, this checks that the red light follows the handbrake: on
		// while held, off after release.
		p.Shows("Truck_1/RedLight: active");
		p.Shows("Truck_1/RedLight: inactive");
		// Clicking the gear shift and waiting half a second moves the handle down to y -23.
		p.Shows("UI/GearShift/Handle: active, at (0.0, -23.0, 0.0)");
	}

	[Fact]
	public void G3_CheckpointsObstaclesTrailer()
	{
		// Stars(14, ...) joins the badges for levels 1-14 and an unlock flag for level 41 into one
		// JSON object, {"strings":{...},"ints":{...}}. ToModeLevels(3, ...) clicks Down twice to
		// reach truck 3.
		Play p = new Play(Play.ToModeLevels(3, "Normal") + "click Menu/LevelsSelection/Grid/41\nshow Trailer\nshow Trailer/Leg\npress UI/Controls/Left/Throttle\nrelease UI/Controls/Left/Throttle\n"
			+ "enter Truck_3 Level_41/Checkpoints/Checkpoint_1\nshow Level_41/Checkpoints/Checkpoint_1\nenter Truck_3/Hitch Trailer/Hitch\nshow Trailer/Leg\n"
			+ "collide Trailer Level_41/Obstacle\nshow UIObstacle\nshow UI/Timer\ncollide Trailer Level_41/Obstacle",
			Play.Stars(14, ",\"ints\":{\"NORMAL_NORMAL_TRUCK_1_Unlock_41\":1}"));
		p.Shows("Trailer: active, at (0.0, 0.0, 41020.0)");
		p.Shows("Trailer/Leg: active");
		p.Shows("Level_41/Checkpoints/Checkpoint_1: inactive");
		// Entering the truck's hitch into the trailer's hitch couples them, and the trailer's leg
		// is then hidden.
		p.Shows("Trailer connected");
		p.Shows("Trailer/Leg: inactive");
		p.Shows("  UIObstacle/Penalty/Points: \"+5 s\"");
		p.Shows("  UI/Timer/Time: \"00:06\"");
		// The obstacle is hit twice but points come off only once.
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(p.Output, "Remove Points"));
		// With the same obstacle rule on level 1, a clean run scores 2000 clean points (see the
		// parking case), so 1700 means one hit costs 300.
		Play truck1 = new Play(ModeLevel1 + "collide Truck_1 Level_1/Obstacle\nshow UIObstacle\n" + Play.Park("Truck_1", 1) + "click UI/StopEngine\nshow UI/EndPanel/Score");
		truck1.Shows("  UIObstacle/Penalty/Points: \"+5 s\"");
		truck1.Shows("  UI/EndPanel/Score/CleanPoints: \"1700\"");
	}

	[Fact]
	public void G4_ParkStopTheEngineEndPanelSave()
	{
		// Parking at 5 units of speed keeps the stop button hidden; setting velocity to zero and
		// waiting 0.1 s makes it appear.
		Play p = new Play(ModeLevel1 + "velocity Truck_1 0 0 5\n" + Play.Park("Truck_1", 1) + "show UI/StopEngine\nvelocity Truck_1 0 0 0\nwait 0.1\nshow UI/StopEngine\n"
			+ "click UI/StopEngine\nshow UI/EndPanel\nshow UI/EndPanel/Win\nshow UI/EndPanel/Score/ParkingBadge\nshow UI/EndPanel/Win/HighScore");
		p.Shows("UI/StopEngine: inactive");
		p.Shows("UI/StopEngine: active");
		p.Shows("  UI/EndPanel/Score/CleanPoints: \"2000\"");
		p.Shows("  UI/EndPanel/Score/PrecisionPoints: \"1999\"");
		p.Shows("UI/EndPanel/Win: active");
		p.Shows("UI/EndPanel/Score/ParkingBadge: active");
		p.Shows("UI/EndPanel/Win/HighScore: active");
		// Progress is saved under NORMAL_NORMAL_TRUCK_1_ keys: the badge string "111", a score
		// above 8000, an unlock for level 2 and the truck's star total of 3.
		Assert.Equal("111", p.Str("NORMAL_NORMAL_TRUCK_1_1"));
		Assert.True(p.Int("NORMAL_NORMAL_TRUCK_1_Score_1") > 8000);
		Assert.Equal(1, p.Int("NORMAL_NORMAL_TRUCK_1_Unlock_2"));
		Assert.Equal(3f, p.Float("truck_1stars"));
	}

	[Fact]
	public void G5_PauseResumeRestartMenu()
	{
		Play p = new Play(ModeLevel1 + "press UI/Controls/Left/Throttle\nwait 1\nclick UI/Pause\nshow UI/PausePanel\nwait 2\nshow UI/Timer\n"
			+ "click UI/PausePanel/Resume\nwait 1\nshow UI/Timer\nrelease UI/Controls/Left/Throttle\n" + Play.Park("Truck_1", 1) + "background\nshow UI/PausePanel\n"
			+ "click UI/PausePanel/Restart\nclick UI/Confirm/Yes\nexit Truck_1 Level_1/Objective\nshow UI/PausePanel\nshow UI/Timer\nshow Truck_1\n"
			+ Play.Park("Truck_1", 1) + "click UI/StopEngine\nshow UI/EndPanel/Win\nclick UI/EndPanel/Menu\nshow Menu");
		p.Shows("UI/PausePanel: active");
		// Matching the echoed next command pins this reading to the show after the paused
		// two-second wait, where the clock stayed at 00:01.
		p.Shows("  UI/Timer/Time: \"00:01\"\n> click UI/PausePanel/Resume");
		// After resuming, one more second brings it to 00:02.
		p.Shows("  UI/Timer/Time: \"00:02\"");
		p.Shows("UI/PausePanel: inactive");
		// Restart with confirmation resets the clock to zero and puts the truck back at its start
		// point.
		p.Shows("  UI/Timer/Time: \"00:00\"");
		p.Shows("Truck_1: active, at (0.0, 0.0, 1000.0)");
		// Pins "Running" to exactly three appearances over the session.
		Assert.Equal(3, System.Text.RegularExpressions.Regex.Matches(p.Output, "\nRunning").Count);
		p.Shows("UI/EndPanel/Win: active");
		p.Shows("Menu: active");
	}

	[Fact]
	public void G6_NextLevelAndSkipLevel()
	{
		// Level 3 is driven straight to the objective without its checkpoints and is lost. Skip
		// with Buy fails on payment and leaves level 4 locked, while Skip with Watch opens it.
		Play p = new Play(ModeLevel1 + Play.Park("Truck_1", 1) + "click UI/StopEngine\nclick UI/EndPanel/Win/Next\nshow Level_2\nshow UI/EndPanel\n"
			+ Play.Park("Truck_1", 2) + "click UI/StopEngine\nclick UI/EndPanel/Win/Next\nshow Level_3\n"
			+ "press UI/Controls/Left/Throttle\nrelease UI/Controls/Left/Throttle\nenter Truck_1 Level_3/Objective\nclick UI/StopEngine\n"
			+ "show UI/EndPanel/Lost\nshow UI/EndPanel/Score/SpeedBadge\nclick UI/EndPanel/Lost/Skip\nclick UI/Skip/Buy\nshow UI/PaymentInfo\nshow Level_4\n"
			+ "click UI/EndPanel/Lost/Skip\nclick UI/Skip/Watch\nshow Level_4");
		p.Shows("Level_2: active");
		p.Shows("UI/EndPanel: inactive");
		p.Shows("Level_3: active");
		p.Shows("UI/EndPanel/Lost: active");
		p.Shows("UI/EndPanel/Score/SpeedBadge: inactive");
		p.Shows("  UI/PaymentInfo/Label: \"Payment failed\"");
		p.Shows("Level_4: inactive");
		p.Shows("Level_4: active");
		Assert.Equal("111", p.Str("NORMAL_NORMAL_TRUCK_1_2"));
		Assert.Equal(1, p.Int("NORMAL_NORMAL_TRUCK_1_Unlock_4"));
	}

	[Fact]
	public void G7_ShareAdCameraViewTutorial()
	{
		Play p = new Play(ModeLevel1 + "enter Truck_1 Tutorial/Drive\nshow UI/Tips/Drive\nclick UI/Tips/Next\nshow UI/Tips/Park\nclick UI/Tips/Hide\n"
			+ "click UI/Cameras/Top\nwait 0.1\nshow PlayerCamera\n" + Play.Park("Truck_1", 1) + "click UI/StopEngine\nclick UI/EndPanel/Win/Share\nclick UI/EndPanel/MoreGames");
		p.Shows("UI/Tips/Drive: active");
		p.Shows("UI/Tips/Park: active");
		Assert.Equal(1, p.Int("tutorial_Tutorial"));
		p.Shows("PlayerCamera: active, at (0.0, 30.0, 998.0)");
		Assert.Matches("\\[facebook\\] would post: scored [1-9][0-9]+ on level 1", p.Output);
		p.Shows("[ads] showing moregames ad");
	}

	[Fact]
	public void WinningTheLastLevelOfAModeUnlocksTheNextModeAndHasNoNextLevel()
	{
		// WinLevels(8) wins truck 1 Normal levels 1-8. Level 8 ends the mode, so the win panel
		// offers no Next, and the next mode is announced and saved as unlocked.
		Play p = new Play(Play.WinLevels(8) + "wait 1\nshow UI/Unlocked\nshow UI/EndPanel/Win/Next\nclick UI/EndPanel/Menu\n"
			+ "click Menu/Main/Play\nwait 0.5\nshow Menu/ModeSelection/Scroll/Truck_1/Racing/BackgroundUnlocked");
		p.Shows("  UI/Unlocked/Popup/Text: \"You've unlocked Mode_2\"");
		p.Shows("UI/EndPanel/Win/Next: inactive");
		p.Shows("Menu/ModeSelection/Scroll/Truck_1/Racing/BackgroundUnlocked: active");
		Assert.Equal(1, p.Int("truck1_racing_unlocked"));
	}

	[Fact]
	public void CareerNextAndSkipKeepTheCareersTruckAndDifficulty()
	{
		// Truck 2's career path is reused after returning to the menu. All saves must land under
		// TRUCK_2 keys; Int gives -1 for an absent key, so truck 1's level 4 must not read 1.
		string career2 = Play.ToCareer(2) + "click Career/DifficultyPanel/NORMAL\nwait 0.5\n";
		Play p = new Play(career2 + "click Career/LevelsPanel/Levels/Grid/Level_1\n" + Play.Park("Truck_2", 1) + "click UI/StopEngine\nclick UI/EndPanel/Win/Next\n"
			+ Play.Park("Truck_2", 2) + "click UI/StopEngine\nclick UI/EndPanel/Win/Next\npress UI/Controls/Left/Throttle\nrelease UI/Controls/Left/Throttle\n"
			+ "enter Truck_2 Level_3/Objective\nclick UI/StopEngine\nclick UI/EndPanel/Lost/Skip\nclick UI/Skip/Watch\nshow Level_4\n"
			+ "click UI/Pause\nclick UI/PausePanel/Menu\n" + career2 + "show Career/LevelsPanel/Levels/Grid/Level_2/CleanBadge");
		p.Shows("Level_4: active");
		p.Shows("Career/LevelsPanel/Levels/Grid/Level_2/CleanBadge: active");
		Assert.Equal("111", p.Str("NORMAL_NORMAL_TRUCK_2_1"));
		Assert.Equal("111", p.Str("NORMAL_NORMAL_TRUCK_2_2"));
		Assert.Equal(1, p.Int("NORMAL_NORMAL_TRUCK_2_Unlock_4"));
		Assert.NotEqual(1, p.Int("NORMAL_NORMAL_TRUCK_1_Unlock_4"));
	}
}
