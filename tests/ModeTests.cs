/*
 * Drives the mode-choice screen with typed commands and checks what each choice saves in
 * PlayerPrefs and which scene loads next. Because every test begins with a fresh settings file,
 * the location, mode, slider and money values read here come only from the commands typed in that
 * same test.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ModeTests : Play
{
	static ModeScript Mode => Find<ModeScript>("ModeScript");
	static string Scene => SceneManager.GetActiveScene().name;

	[Fact]
	public void OneWayAndTwoWaySaveTheirModeShowLoadingAndOpenTheHighway()
	{
		Type("load Choose_Location", "click LocationClick 4", "wait 0.1");
		Assert.Equal(4, PlayerPrefs.GetInt("PlayerLocation"));
		Assert.Equal("Choose_Mode", Scene);
		// The reference is taken before the click because the checks that follow run before the
		// 0.1 second wait that switches to WaterTrack.
		ModeScript mode = Mode;
		Type("click OneWayClick");
		Assert.True(mode.loading.enabled);
		Assert.False(mode.modescreen.enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("PlayerMode"));
		Type("wait 0.1");
		Assert.Equal("WaterTrack", Scene);
		// Reloading Choose_Mode brings the mode screen back. Two-way saves 2 and leads to the same
		// WaterTrack scene as one-way.
		Type("load Choose_Mode", "click TwoWayClick", "wait 0.1");
		Assert.Equal(2, PlayerPrefs.GetInt("PlayerMode"));
		Assert.Equal("WaterTrack", Scene);
	}

	[Fact]
	public void TrafficSavesBothSlidersThenModeThree()
	{
		Type("load Choose_Mode", "click TrafficClick");
		Assert.True(Mode.sensitivity.enabled);
		// The waits let the sliders save their values, and sensitiveok then saves mode 3.
		Type("slide slider1 0.9", "slide slider2 0.2", "wait 0.1");
		Assert.Equal(0.9f, PlayerPrefs.GetFloat("SLIDER1"));
		Assert.Equal(0.2f, PlayerPrefs.GetFloat("SLIDER2"));
		ModeScript mode = Mode;
		Type("click sensitiveok");
		Assert.False(mode.sensitivity.enabled);
		Assert.Equal(3, PlayerPrefs.GetInt("PlayerMode"));
		Type("wait 0.1");
		Assert.Equal("WaterTrack", Scene);
	}

	[Fact]
	public void BackReturnsToTheLocationsAndFreeCoinsWorkHereToo()
	{
		// While the loopback server answers, free coins adds 100 and keeps the button disabled
		// until the ten-second wait has passed.
		Online(true);
		Type("load Choose_Mode", "click freecoinss", "wait 0.1");
		Assert.Equal(100f, PlayerPrefs.GetFloat("TotalMoney"));
		Assert.False(Mode.btndis.interactable);
		Type("wait 10");
		Assert.True(Mode.btndis.interactable);
		// When Online is false the proxy points at a closed port, so the same button shows the
		// no-internet panel.
		Online(false);
		Type("click freecoinss", "wait 0.1");
		Assert.True(Mode.nointernet.enabled);
		Type("click okok", "click BackClick", "wait 0.1");
		Assert.Equal("Choose_Location", Scene);
	}
}
