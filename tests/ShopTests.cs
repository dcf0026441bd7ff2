/*
 * Opens the truck shop from the menu with a given amount of money and checks browsing, the locks,
 * buying and leaving. OpenShop writes TotalMoney before clicking Play, so the shop reads that
 * amount. ActiveTrucks and LocksShown report which truck is on show and which lock and price
 * images are both visible, and the tests compare these after each click or key.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ShopTests : Play
{
	static SelectCar Shop => Find<SelectCar>("SelectCar");

	void OpenShop(float money = 0)
	{
		PlayerPrefs.SetFloat("TotalMoney", money);
		Type("click PlayClick", "wait 0.1");
	}

	/// <summary>
	/// GameObject.Find returns only active objects, so the list holds just the truck on show.
	/// </summary>
	static string[] ActiveTrucks() => Enumerable.Range(1, 8).Select(i => "truck" + i).Where(n => GameObject.Find(n)).ToArray();

	/// <summary>
	/// Range(3, 6) yields 3 to 8, so only trucks 3 to 8 are checked for a lock.
	/// </summary>
	static string[] LocksShown() => Enumerable.Range(3, 6)
		.Where(i => Find<RawImage>("lock" + i).enabled && Find<RawImage>("carprice" + i).enabled).Select(i => "lock" + i).ToArray();

	[Fact]
	public void LabelsShowTheSavedScoreAndMoneyRounded()
	{
		// The labels round the saved values: 12.6 shows as 13 and 40.4 as 40.
		PlayerPrefs.SetFloat("highScore", 12.6f);
		OpenShop(40.4f);
		Assert.Equal("13", Shop.fullscore.text);
		Assert.Equal("40", Shop.fullMoney.text);
	}

	[Fact]
	public void ButtonsAndArrowKeysBrowseTheEightTrucksWrappingBothWays()
	{
		OpenShop();
		Assert.Equal(new[] { "truck1" }, ActiveTrucks());
		// Stepping left from the first truck wraps to the eighth and saves index 7; stepping right
		// wraps back and saves 0. Arrow keys step the same way, each step needing a press, a wait
		// and a release.
		Type("click getLeftHit");
		Assert.Equal(new[] { "truck8" }, ActiveTrucks());
		Assert.Equal(7, PlayerPrefs.GetInt("carSelected111"));
		Type("click getRightHit");
		Assert.Equal(new[] { "truck1" }, ActiveTrucks());
		Assert.Equal(0, PlayerPrefs.GetInt("carSelected111"));
		Type("key RightArrow down", "wait 0.1", "key RightArrow up", "key RightArrow down", "wait 0.1", "key RightArrow up");
		Assert.Equal(new[] { "truck3" }, ActiveTrucks());
		Type("key LeftArrow down", "wait 0.1", "key LeftArrow up");
		Assert.Equal(new[] { "truck2" }, ActiveTrucks());
		// Play saves the index of the truck on show: 1 for truck2.
		Type("click getPlayHit");
		Assert.Equal(1, PlayerPrefs.GetInt("carSelected111"));
	}

	[Fact]
	public void EachLockedTruckShowsItsOwnLockAndPriceUntilUnlocked()
	{
		PlayerPrefs.SetInt("unlockedCar5", 1);
		OpenShop();
		var shown = new System.Collections.Generic.List<string>();
		// Type runs after each Add, so entry i records the truck at index i before the view steps
		// right.
		for (int i = 0; i < 8; i++, Type("click getRightHit"))
			shown.Add(string.Join(",", LocksShown()));
		// Trucks 1 and 2 never lock; truck 5 is unlocked; truck 8 reads truck 7's flag.
		Assert.Equal(new[] { "", "", "lock3", "lock4", "", "lock6", "lock7", "lock8" }, shown);
		// Eight steps right have returned the view to truck1, so one step left shows truck8.
		// Truck8 reads unlockedCar7, so it now shows no lock.
		PlayerPrefs.SetInt("unlockedCar7", 1);
		Type("click getLeftHit");
		Assert.Empty(LocksShown());
	}

	[Fact]
	public void BuyingChecksAndDeductsTheMoneyAndSavesTheUnlock()
	{
		OpenShop(10);
		// Two steps right reach truck3. With 10 in hand, its buy button opens alert1 with a price
		// of 7, and declining leaves the money unchanged.
		Type("click getRightHit", "click getRightHit", "click unlockThirdCar");
		Assert.True(Shop.alert1.enabled);
		Assert.Equal(7f, Shop.cutPrice);
		Type("click noBackCar");
		Assert.False(Shop.alert1.enabled);
		Assert.Equal(10f, PlayerPrefs.GetFloat("TotalMoney"));

		// Confirming the purchase deducts 7, which leaves 3. It also updates the label, saves
		// unlockedCar3 and hides the lock.
		Type("click unlockThirdCar", "click yesCutCarMoney");
		Assert.False(Shop.alert1.enabled);
		Assert.Equal(3f, PlayerPrefs.GetFloat("TotalMoney"));
		Assert.Equal("3", Shop.fullMoney.text);
		Assert.Equal(1, PlayerPrefs.GetInt("unlockedCar3"));
		Assert.Empty(LocksShown());

		// With only 3 left, confirming on truck4 closes the alert but leaves the money, the flag
		// and the lock as they were.
		Type("click getRightHit", "click unlockForthCar", "click yesCutCarMoney");
		Assert.False(Shop.alert1.enabled);
		Assert.Equal(3f, PlayerPrefs.GetFloat("TotalMoney"));
		Assert.Equal(0, PlayerPrefs.GetInt("unlockedCar4"));
		Assert.Equal(new[] { "lock4" }, LocksShown());
	}

	[Fact]
	public void PlayRefusesALockedTruckAndBackReturnsToTheMenu()
	{
		OpenShop();
		// Truck8 is locked on a first launch, so Play keeps the view in Choose_Truck. Six more
		// steps left reach truck2, which plays and opens Choose_Location with index 1.
		Type("click getLeftHit", "click getPlayHit", "wait 0.1");
		Assert.Equal("Choose_Truck", SceneManager.GetActiveScene().name);
		Type("click getLeftHit", "click getLeftHit", "click getLeftHit", "click getLeftHit", "click getLeftHit", "click getLeftHit", "click getPlayHit", "wait 0.1");
		Assert.Equal("Choose_Location", SceneManager.GetActiveScene().name);
		Assert.Equal(1, PlayerPrefs.GetInt("carSelected111"));
		// goSplash leaves the shop for SplashScreen.
		Type("load Choose_Truck", "click goSplash", "wait 0.1");
		Assert.Equal("SplashScreen", SceneManager.GetActiveScene().name);
	}
}
