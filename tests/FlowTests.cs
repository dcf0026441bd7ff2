/*
 * Walks one run through the menus as a player would, from the splash screen through the truck,
 * location and mode choices into WaterTrack, checking the active scene after each click. On the
 * highway the speed starts at 50 and the distance, a number before " KM", must grow over five
 * seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class FlowTests : Play
{
	[Fact]
	public void FromTheMenuThroughShopLocationAndModeToTheHighway()
	{
		Assert.Equal("SplashScreen", SceneManager.GetActiveScene().name);
		Type("click PlayClick", "wait 0.1");
		Assert.Equal("Choose_Truck", SceneManager.GetActiveScene().name);
		Type("click getPlayHit", "wait 0.1");
		Assert.Equal("Choose_Location", SceneManager.GetActiveScene().name);
		Type("click LocationClick 2", "wait 0.1");
		Assert.Equal("Choose_Mode", SceneManager.GetActiveScene().name);
		Assert.Equal(2, PlayerPrefs.GetInt("PlayerLocation"));
		Type("click OneWayClick", "wait 3");
		Assert.Equal("WaterTrack", SceneManager.GetActiveScene().name);
		Text speed = Find<Text>("speed_txtobj"), distance = Find<Text>("dist_txtobj");
		Assert.Equal("50", speed.text);
		string before = distance.text;
		Type("wait 5");
		Assert.EndsWith(" KM", distance.text);
		Assert.True(float.Parse(distance.text.Split(' ')[0]) > float.Parse(before.Split(' ')[0]));
		Assert.Contains("text speed_txtobj: 50", Type("show"));
	}
}
