/*
 * Checks the splash-screen menu: the music and effect toggles and their saved state, the option
 * and splash canvases, the free-coin button online and offline, the external links and the
 * leaderboard. Each test works through typed clicks and waits, then reads the BGSound on forSound,
 * the SplashScript object's fields, PlayerPrefs or the returned output.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	static BGSound Sound => Find<BGSound>("forSound");
	static SplashScript Menu => Find<SplashScript>("SplashScript");

	[Fact]
	public void FirstLaunchPlaysMusicWithBothIconsOnAndShowsTheBannerAfterHalfASecond()
	{
		Assert.True(Sound.bgSound.isPlaying);
		Assert.Equal("musicOn", Menu.musicSound.texture.name);
		Assert.Equal("sfxOn", Menu.sfxSound.texture.name);
		Assert.Equal(50, PlayerPrefs.GetInt("FCheck"));
		Assert.Equal(50, PlayerPrefs.GetInt("FCheck1"));
		// The banner must not appear by 0.4 s but must by 0.6 s; \r is stripped so that the two
		// output lines match whatever line ending the output uses.
		Assert.DoesNotContain("[Ads]", Type("wait 0.4"));
		Assert.Contains("[Ads] top banner shown\n[Ads] banner hidden", Type("wait 0.2").Replace("\r", ""));
	}

	[Fact]
	public void MusicAndEffectTogglesAreSavedForTheNextRun()
	{
		Type("click musicOnOff", "click soundOnOff");
		Assert.False(Sound.bgSound.isPlaying);
		Assert.Equal("musicOff", Menu.musicSound.texture.name);
		Assert.Equal("sfxOff", Menu.sfxSound.texture.name);
		Assert.Equal(1, PlayerPrefs.GetInt("sound1"));
		Assert.Equal(1, PlayerPrefs.GetInt("sound2"));

		// After Boot, the 1 saved under sound1 and under sound2 must bring both toggles back in
		// the off state.
		Boot();
		Assert.False(Sound.bgSound.isPlaying);
		Assert.Equal("musicOff", Menu.musicSound.texture.name);
		Assert.Equal("sfxOff", Menu.sfxSound.texture.name);

		Type("click musicOnOff");
		Assert.True(Sound.bgSound.isPlaying);
		Assert.Equal("musicOn", Menu.musicSound.texture.name);
	}

	[Fact]
	public void OptionsAndSplashCanvasesSwitchAndTheButtonsClickOnlyWhileEffectsAreOn()
	{
		Type("click OptionClick");
		Assert.True(Menu.option.enabled);
		Assert.False(Menu.splash.enabled);
		Type("click goToSplash");
		Assert.True(Menu.splash.enabled);
		Assert.False(Menu.option.enabled);

		string[] buttons = { "StoreClick", "OptionClick", "ScoreUsClick", "RateClick", "GameCenterClick", "goToSplash", "PlayClick" };
		Type("click soundOnOff");
		// buttons[..^1] drops the last entry, PlayClick, which FlowTests shows leading to the
		// Choose_Truck scene; it is clicked only in the second pass, after every other button.
		foreach (string button in buttons[..^1])
		{
			Type("wait 0.3", "click " + button);
			Assert.False(Sound.clickSound.isPlaying, button);
		}
		Type("click soundOnOff");
		foreach (string button in buttons)
		{
			Type("wait 0.3", "click " + button);
			Assert.True(Sound.clickSound.isPlaying, button);
		}
	}

	[Fact]
	public void FreeCoinsOnlineAddHundredAndLockTheButtonForTenSeconds()
	{
		Online(true);
		Assert.Contains("[Ads] rewarded video shown", Type("click freecoinss", "wait 0.1"));
		Assert.Equal(100f, PlayerPrefs.GetFloat("TotalMoney"));
		Assert.False(Menu.btndis.enabled);
		// The button is still locked at 0.1 + 9.8 = 9.9 s after the click and is free again by
		// 10.1 s.
		Type("wait 9.8");
		Assert.False(Menu.btndis.enabled);
		Type("wait 0.2");
		Assert.True(Menu.btndis.enabled);
		// CoinClick adds 25 here, so 100 becomes 125.
		Type("click CoinClick", "wait 0.1");
		Assert.Equal(125f, PlayerPrefs.GetFloat("TotalMoney"));
	}

	[Fact]
	public void FreeCoinsOfflineShowTheNoInternetCanvasAndLockTheButtons()
	{
		Online(false);
		Type("click freecoinss", "wait 0.1");
		Assert.True(Menu.nointernet.enabled);
		Assert.Equal(0f, PlayerPrefs.GetFloat("TotalMoney"));
		Type("click okok");
		Assert.False(Menu.nointernet.enabled);

		Type("click CoinClick", "wait 0.1");
		Assert.Equal(0f, PlayerPrefs.GetFloat("TotalMoney"));
		Button[] buttons = { Menu.BT1, Menu.BT2, Menu.BT3, Menu.BT4, Menu.BT5, Menu.BT6 };
		Assert.All(buttons, b => Assert.False(b.interactable));
		Type("click NetMsgClose");
		Assert.All(buttons, b => Assert.True(b.interactable));
	}

	[Fact]
	public void LinksOpenTheirAddresses()
	{
		string said = Type("click RateClick", "click moregames", "click PrivacyPolicyClick");
		// Splitting on the marker gives one more piece than there are matches, so 3 means the
		// three clicks each opened one address.
		Assert.Equal(3, said.Split("OpenURL http").Length - 1);
	}

	[Fact]
	public void LeaderboardSignsInAndReportsTheHighScoreCutToAWholeNumber()
	{
		PlayerPrefs.SetFloat("highScore", 123.7f);
		string said = Type("click OnShowLeaderBoard", "click OnShowAchievement");
		Assert.Contains("local player signed in", said);
		// 123.7 must be reported as 123, not rounded to 124; the newline after it keeps a longer
		// number such as 1237 from matching.
		Assert.Contains("LEADERBOARD_ID_PLACEHOLDER 123\n", said.Replace("\r", ""));
		Assert.Contains("achievements", said);
	}
}
