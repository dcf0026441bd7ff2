/*
 * Checks what happens on the highway when the truck crashes, when the game is paused and when the
 * camera preset button is pressed. Each test starts WaterTrack through Highway.Drive with a mode
 * number, advances the game with typed wait and click commands, then reads the truck, the Main
 * Camera's Cam and PlayerPrefs. The two crash tests share CrashAfterACoin, so modes 1 and 3 can be
 * compared on what a crash banks.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class CrashTests : Highway
{
	static Cam Camera => Find<Cam>("Main Camera");

	/// <summary>After camgo's first sample, a coin taken, then a car stopped in the truck's lane.</summary>
	void CrashAfterACoin(int mode)
	{
		Drive(mode);
		PlayerPrefs.SetFloat("TotalMoney", 10f);
		Type("wait 1.5");
		// The coin goes 5 units ahead and the car 8, so the truck, driving forward, takes the coin
		// before it reaches the car.
		var coin = Object.Instantiate(truck.Coin_Prefab, At + new Vector3(0, 0, 5), Quaternion.Euler(90, 0, 0));
		Type("wait 0.2");
		GameObject blocker = Object.Instantiate(truck.Truck6, At + new Vector3(0, 0, 8), Quaternion.Euler(0, 0, 0));
		Type("wait 0.1");
	}

	[Fact]
	public void HittingACarFreezesTheTruckPullsTheCameraBackAndEndsTheGame()
	{
		CrashAfterACoin(1);
		BGSound sound = Find<BGSound>("forSound");
		Assert.True(sound.accidentSound.isPlaying);
		Vector3 frozen = At;
		float distance = Camera.distance;
		Type("wait 0.5");
		Assert.Equal(frozen, At);
		Assert.True(Camera.distance < distance - 5);
		Assert.True(Vector3.Distance(Camera.transform.position, At) > 30);

		// Counted from the crash, time still runs at about 0.5 + 1.8 = 2.3 s, while ten waits of
		// 0.25 s each ending on a 0.02 s frame last 10 × 0.27 = 2.7 s, which is where the next
		// wait of 0.4 s ends.
		Type("wait 1.8");
		Assert.Equal(1f, Time.timeScale);
		// Ten waits of 0.25 s, each ending on a frame of 0.02 s.
		Type("wait 0.4");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(truck.GameOverMenu.enabled);
		Assert.False(truck.ScreenMenu.enabled);
		// One coin taken: the total shows 5, and TotalMoney goes from the 10 seeded in
		// CrashAfterACoin to 15.
		Assert.Equal("1", truck.coisT4.text);
		Assert.Equal("5", truck.TotalcoisT4.text);
		Assert.Equal(truck.MyTotalScore.ToString(), truck.YourScore.text);
		Assert.Equal(15f, PlayerPrefs.GetFloat("TotalMoney"));
		Assert.False(sound.engineSound.isPlaying);
		float z = Camera.transform.position.z;
		Type("wait 1");
		Assert.Equal(z, Camera.transform.position.z);
	}

	[Fact]
	public void TrafficModeBanksNothingAtGameOver()
	{
		CrashAfterACoin(3);
		// Three seconds is past the roughly 2.7 s to game over timed in the first test.
		Type("wait 3");
		Assert.True(truck.GameOverMenu.enabled);
		Assert.Equal("", truck.coisT4.text);
		Assert.Equal(10f, PlayerPrefs.GetFloat("TotalMoney"));
	}

	[Fact]
	public void PauseStopsTimeResumeGoesOnAndTheMenusLoadWithTimeRunning()
	{
		Drive(1);
		Type("click pushAlert");
		Assert.True(truck.pushMenu.enabled);
		Assert.False(truck.ScreenMenu.enabled);
		float z = At.z;
		Type("wait 1");
		Assert.Equal(z, At.z);
		Type("click resume", "wait 1");
		Assert.True(At.z > z + 40);
		Assert.False(truck.pushMenu.enabled);

		// Each button starts from a freshly driven highway and must leave time running at 1; only
		// ReloadScene, which reloads WaterTrack, has the engine sound playing again.
		foreach ((string click, string scene) in new[] { ("ReloadScene", "WaterTrack"), ("mainMenu", "SplashScreen"), ("OnGarageClick", "Choose_Truck") })
		{
			Drive(1);
			Type("click pushAlert", "click " + click, "wait 0.1");
			Assert.Equal(scene, SceneManager.GetActiveScene().name);
			Assert.Equal(1f, Time.timeScale);
			Assert.Equal(click == "ReloadScene", Find<BGSound>("forSound").engineSound.isPlaying);
		}
	}

	[Fact]
	public void CameraPresetsCycleAndTheCameraFollowsFromBehindAndAbove()
	{
		Drive(3);
		// Four clicks come back to the first preset, so the presets run in a cycle of three.
		var expected = new[] { (30f, 20f, 38f), (50f, 15f, 49f), (20f, 15f, 36f), (30f, 20f, 38f) };
		foreach ((float height, float distance, float pitch) in expected)
		{
			Type("click cameraset", "wait 0.1");
			Assert.Equal(height, Camera.height);
			Assert.Equal(distance, Camera.distance);
			Assert.Equal((Quaternion.Euler(pitch, 0, 0) * Vector3.forward).y, Camera.transform.forward.y, 4);
			Assert.Equal(At + new Vector3(0, height, -distance), Camera.transform.position);
		}
		Assert.Equal(2, PlayerPrefs.GetInt("cameraview"));
	}
}
