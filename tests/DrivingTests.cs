/*
 * Checks the truck's speed control and steering on the highway in traffic mode 3, driven by held
 * arrow keys, gas and brake clicks, phone tilt and the SLIDER2 sensitivity saved in PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class DrivingTests : Highway
{
	[Fact]
	public void CoastingHoldsFiftyGasRisesToTheLimitAndBrakeTakesFiveAStep()
	{
		Drive(3);
		Type("wait 1");
		Assert.Equal("50", Speed);
		Type("key UpArrow down", "wait 5");
		Assert.Equal("150", Speed);
		Assert.True(truck.leftparticle.isPlaying && truck.rightparticle.isPlaying);
		Type("wait 25");
		Assert.Equal("200", Speed);
		Type("key UpArrow up", "key DownArrow down", "wait 0.1");
		// In 0.1 s of braking, five steps of 0.02 s take 5 each, so 200 falls to about 200 − 25 =
		// 175.
		Assert.InRange(truck.MySpeed, 175f, 177f);
		Assert.False(truck.leftparticle.isPlaying);
		Type("wait 1");
		// Held at 50, a brake step of 5 and the push of the next step alternate.
		Assert.InRange(truck.MySpeed, 45f, 50.3f);
		Type("key DownArrow up", "click OnGasDown", "wait 1");
		Assert.InRange(truck.MySpeed, 80f, 100f);
		Type("click OnGasUp", "click OnBrakeDown", "wait 1");
		Assert.InRange(truck.MySpeed, 45f, 50.3f);
		Assert.Matches(@"^\d+\.\d KM$", truck.dist_txtobj.text);
	}

	[Fact]
	public void TiltTurnsTheTruckBySensitivityBandAndTheEdgesPullItBack()
	{
		Drive(3, slider2: 0.9f);
		Type("tilt 0.5", "wait 2");
		Assert.InRange(Yaw(truck.transform), 34.9f, 35.1f);
		PlayerPrefs.SetFloat("SLIDER2", 0.5f);
		Type("wait 2");
		Assert.InRange(Yaw(truck.transform), 19.9f, 20.1f);
		PlayerPrefs.SetFloat("SLIDER2", 0.2f);
		Type("wait 2");
		Assert.InRange(Yaw(truck.transform), 4.9f, 5.1f);

		// The edges are not symmetric: the left one settles near -20.2 and the right one near
		// 18.05.
		Place(truck.gameObject, 0, -25f);
		Type("wait 0.1");
		Assert.InRange(At.x, -24f, -20.15f);
		Type("wait 1");
		Assert.InRange(At.x, -20.2f, -20.15f);
		Place(truck.gameObject, 0, 22f);
		Type("wait 1");
		Assert.InRange(At.x, 18.02f, 18.07f);
	}
}
