/*
 * Checks the purchase, star-unlock, level-save, level-list and handbrake rules through the game's
 * own classes. The constructor points PlayerPrefs at a new temporary JSON file and reinitialises
 * Levels and Inapp, so each test starts with no saved keys. Store answers are switched with
 * answerPaid and ownedProducts, and tests put them back in finally blocks so that a failed
 * assertion cannot change the next test.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on, through the game's own classes, each test from fresh PlayerPrefs.</summary>
public class RuleTests
{
	public RuleTests()
	{
		// A new Guid for each test instance gives every test its own file, so keys written by one
		// test never reach another.
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "rules-" + System.Guid.NewGuid() + ".json");
		Levels.init();
		Inapp.init();
	}

	static T Asset<T>(string path) where T : Object { return (T)Resources.Load(path, typeof(T)); }

	/// <summary>
	/// Builds a BuyInfoPopup with a label and registers it with PaymentSystem; purchase results are
	/// read back from the returned label.
	/// </summary>
	static UILabel PaymentPopup()
	{
		GameObject panel = new GameObject("PaymentInfo");
		BuyInfoPopup popup = panel.AddComponent<BuyInfoPopup>();
		popup.label = new GameObject("Label").AddComponent<UILabel>();
		PaymentSystem.SetInfoPopup(panel);
		return popup.label;
	}

	[Fact]
	public void PurchaseTheStoreRefusesShowsPaymentFailedAndUnlocksNothing()
	{
		UILabel label = PaymentPopup();
		GameObject receiver = new GameObject("RemoveAds");
		receiver.AddComponent<RemoveAds>();
		// Store.answerPaid(true) has not been called here, so the purchase is refused.
		PaymentSystem.buyItem("remove_ads", receiver);
		Assert.Equal("Payment failed", label.text);
		Assert.False(PlayerPrefs.HasKey("access"));
		Assert.True(receiver.activeSelf);
	}

	[Fact]
	public void PaidPurchaseUnlocksAndReachesTheReceiverAndRestoreGivesItBack()
	{
		UILabel label = PaymentPopup();
		GameObject receiver = new GameObject("RemoveAds");
		receiver.AddComponent<RemoveAds>();
		Store.answerPaid(true);
		try
		{
			PaymentSystem.buyItem("remove_ads", receiver);
			Assert.Equal("Payment successful", label.text);
			Assert.True(PlayerPrefs.HasKey("access"));
			Assert.False(receiver.activeSelf);
			// With the network marked unreachable, the truck purchase fails; the finally block
			// restores reachability.
			Application.internetReachability = NetworkReachability.NotReachable;
			PaymentSystem.buyItem(Asset<SingleTruck>("Trucks/Truck_3"), receiver);
			Assert.Equal("Something went wrong\n Try again later", label.text);
			Assert.False(Asset<SingleTruck>("Trucks/Truck_3").unlocked);
		}
		finally
		{
			Store.answerPaid(false);
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}
		// Marking truck_3 as owned lets restorePayments unlock it; clearing the set in finally
		// keeps the ownership from leaking.
		Store.ownedProducts.Add("truck_3");
		try
		{
			PaymentSystem.restorePayments();
			Assert.Equal("Payment successful", label.text);
			Assert.True(Asset<SingleTruck>("Trucks/Truck_3").unlocked);
		}
		finally
		{
			Store.ownedProducts.Clear();
		}
	}

	[Fact]
	public void TrucksAndModesUnlockByStarsEarned()
	{
		SingleTruck truck2 = Asset<SingleTruck>("Trucks/Truck_2"), truck3 = Asset<SingleTruck>("Trucks/Truck_3");
		SingleMode extreme = Asset<SingleMode>("Modes/Truck 3 Extreme");
		Assert.True(Asset<SingleTruck>("Trucks/Truck_1").unlocked);
		Assert.False(truck2.unlocked);
		// Each of the 14 levels is saved as "111", worth three stars, so 14 × 3 = 42 stars.
		for (int n = 1; n <= 14; n++) PlayerPrefs.SetString("NORMAL_NORMAL_TRUCK_1_" + n, "111");
		Assert.Equal(42, SingleLevel.getActiveStars());
		Assert.True(truck2.unlocked);
		Assert.True(truck3.unlocked);
		Assert.False(extreme.unlocked);
	}

	[Fact]
	public void SaveCountsEachNewBadgeOnceAndKeepsTheBestScore()
	{
		Levels.currentLevel = 3;
		Levels.Level level = new Levels.Level(3, Levels.LevelTypes.NORMAL, Levels.TruckTypes.TRUCK_1, Levels.Difficulty.NORMAL);
		level.ParkingBadge = true;
		level.Score = 5000;
		Assert.True(level.save());
		// Only the parking badge is set, so only the middle flag is 1 and one star is added for
		// the truck.
		Assert.Equal("010", PlayerPrefs.GetString("NORMAL_NORMAL_TRUCK_1_3"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("truck_1stars"));
		level.Score = 4000;
		// A lower score earns no new badge, so save returns false, and the stored score and
		// highscore keep the earlier 5000.
		Assert.False(level.save());
		Assert.Equal(1f, PlayerPrefs.GetFloat("truck_1stars"));
		Assert.Equal(5000, PlayerPrefs.GetInt("NORMAL_NORMAL_TRUCK_1_Score_3"));
		Assert.Equal(5000, PlayerPrefs.GetInt("highscore"));
	}

	[Fact]
	public void LevelListHasOneLevelPerAssetUnderItsSelection()
	{
		Levels.init(Levels.LevelTypes.RAIN, Levels.TruckTypes.TRUCK_2, Levels.Difficulty.RACING);
		// The RAIN, TRUCK_2, RACING selection yields 75 levels, and the unlock flag uses that
		// selection's key prefix.
		Assert.Equal(75, Levels.getLevels().Count);
		Assert.True(Levels.getLevels()[0].Unlocked);
		Assert.False(Levels.getLevels()[1].Unlocked);
		Assert.Equal(1, PlayerPrefs.GetInt("RACING_RAIN_TRUCK_2_Unlock_1"));
		Levels.setLevel(2);
		Assert.Equal(2, Levels.getLevel().Number);
		Assert.Equal(Levels.LevelTypes.RAIN, Levels.getLevel().Type);
	}

	[Fact]
	public void TheHandbrakeHoldsTheThrottleOff()
	{
		GameObject truck = new GameObject("Truck");
		JCar car = truck.AddComponent<JCar>();
		MobileCarController ctrl = truck.AddComponent<MobileCarController>();
		// Direction false gives a throttle of -1.
		ctrl.setDirection(false);
		ctrl.setThrottle();
		Assert.Equal(-1f, car.accelNew);
		ctrl.setHandBrake();
		Assert.Equal(0f, car.accelNew);
		ctrl.unsetHandBrake();
		Assert.Equal(-1f, car.accelNew);
	}
}
