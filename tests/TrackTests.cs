/*
 * Drives on the highway at different locations and checks the scenery. It covers which paths jump
 * ahead as the truck advances, day and night lights, brake-light shaders, skid marks and the
 * generated road pieces. MoveTo moves the truck to a new z without changing x and y, then waits
 * one frame so the scripts react.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TrackTests : Highway
{
	void MoveTo(float z)
	{
		truck.transform.position = new Vector3(At.x, At.y, z);
		Type("wait 0.02");
	}

	/// <summary>
	/// Rounds each coordinate to tenths, so 2716.24 is compared as 2716.2.
	/// </summary>
	static float[] XYZ(GameObject g) => new[] { g.transform.position.x, g.transform.position.y, g.transform.position.z }.Select(v => Mathf.Round(v * 10) / 10).ToArray();

	/// <summary>
	/// Finds the first object with the tag and reads the name of its material's shader.
	/// </summary>
	static string Shader(string tag) => GameObject.FindWithTag(tag).renderer.material.shader.name;

	[Fact]
	public void LocationsOneAndTwoLeapfrogTheFirstTwoPathsAndHideTheOtherScenery()
	{
		// Location 2 keeps t1 scenery and drops t2. PATH_1 and PATH_2 take turns jumping about
		// 1082 ahead of the truck: 1634 → 2716.2, 2992 → 4074.3, 4350 → 5432.4. Each jump lands
		// 1358.1 beyond the path moved before it, and PATH_3 stays at 0.
		Drive(3, location: 2);
		Assert.Null(GameObject.FindWithTag("t2"));
		Assert.NotNull(GameObject.FindWithTag("t1"));
		MoveTo(1634);
		Assert.Equal(new[] { 0f, 31f, 2716.2f }, XYZ(truck.PATH_1));
		MoveTo(2992);
		Assert.Equal(new[] { 0f, 37.7f, 4074.3f }, XYZ(truck.PATH_2));
		MoveTo(4350);
		Assert.Equal(5432.4f, truck.PATH_1.transform.position.z, 1);
		Assert.Equal(0f, truck.PATH_3.transform.position.z);
	}

	[Fact]
	public void LocationsThreeAndFourLeapfrogTheOtherThreePaths()
	{
		// Location 3 drops t1. Passing 534, 1011, 1489 and 1967 steps PATH_3 to PATH_5 forward in
		// turn, leaving them 477.5 apart at 1910, 2387.5 and 2865, while PATH_1 stays at 0.
		Drive(3, location: 3);
		Assert.Null(GameObject.FindWithTag("t1"));
		MoveTo(534);
		MoveTo(1011);
		MoveTo(1489);
		MoveTo(1967);
		// Positions are rounded to the nearest half before comparing.
		Assert.Equal(new[] { 2865f, 1910f, 2387.5f }, new[] { truck.PATH_3, truck.PATH_4, truck.PATH_5 }.Select(p => Mathf.Round(p.transform.position.z * 2) / 2));
		Assert.Equal(new[] { -5.4f, 28.5f, 1910f }, XYZ(truck.PATH_4));
		Assert.Equal(0f, truck.PATH_1.transform.position.z);
	}

	[Fact]
	public void DayAndNightSetTheLightsAndTheBrakeLightsSwitchTheirShaders()
	{
		// By day at location 1 only the sunlight is on, and braking switches backlight2 from
		// Unlit/Texture to Diffuse and back.
		Drive(3, location: 1);
		Assert.True(truck.sunlight.enabled);
		Assert.False(truck.moonlight.enabled || truck.lefthead.enabled || truck.righthead.enabled || truck.carfocus.enabled);
		Assert.Equal("Unlit/Texture", Shader("backlight1"));
		Type("click OnBrakeDown");
		Assert.True(truck.leftbrack.enabled && truck.rightbrack.enabled);
		Assert.Equal("Diffuse", Shader("backlight2"));
		Type("click OnBrakeUp");
		Assert.False(truck.leftbrack.enabled || truck.rightbrack.enabled);
		Assert.Equal("Unlit/Texture", Shader("backlight2"));

		// At night at location 4 the lights reverse: moonlight, headlights and carfocus are on,
		// the paths use Diffuse shaders, and braking swaps backlight1 the other way.
		Drive(3, location: 4);
		Assert.False(truck.sunlight.enabled);
		Assert.True(truck.moonlight.enabled && truck.lefthead.enabled && truck.righthead.enabled && truck.carfocus.enabled);
		Assert.Equal("Diffuse", Shader("backlight1"));
		Assert.Equal(new[] { "Diffuse", "Transparent/Diffuse" }, truck.PATH_1.GetComponentsInChildren<Renderer>().Select(r => r.material.shader.name));
		Assert.Equal(new[] { "Diffuse", "Diffuse" }, truck.PATH_4.GetComponentsInChildren<Renderer>().Select(r => r.material.shader.name));
		Type("click OnBrakeDown");
		Assert.Equal("Unlit/Texture", Shader("backlight1"));
		Type("click OnBrakeUp");
		Assert.Equal("Diffuse", Shader("backlight1"));
	}

	[Fact]
	public void SkidMarksShowWhileBrakingOnTheRoadAndHideOnRelease()
	{
		Drive(3);
		Transform left = GameObject.Find("RL").transform, right = GameObject.Find("RR").transform;
		GameObject Mark(Transform wheel) => wheel.GetComponent<CarSkidmarks>().skidMarkPrefab;
		// Lifted 5 units, the truck shows no skid mark while braking. Back on the road, after a
		// release and a 1.5 s wait, braking shows marks under both rear wheels.
		truck.transform.position += new Vector3(0, 5, 0);
		Type("click OnBrakeDown", "wait 0.1");
		Assert.False(Mark(left).activeSelf);
		truck.transform.position -= new Vector3(0, 5, 0);
		Type("click OnBrakeUp", "wait 1.5", "click OnBrakeDown", "wait 0.1");
		Assert.True(Mark(left).activeSelf && Mark(right).activeSelf);
		Assert.Equal(2.6f + 0.5f, left.position.y, 3);
		// One frame after releasing the brake, both marks are hidden.
		Type("click OnBrakeUp", "wait 0.02");
		Assert.False(Mark(left).activeSelf || Mark(right).activeSelf);
	}

	[Fact]
	public void GenerateTracksShowsTheChosenTruckAndKeepsThreePiecesAhead()
	{
		// With chosen 2, only selectCar3 is active and the driven truck is named "truck _3". The
		// fields are read by reflection because each field name carries its index.
		Drive(3, chosen: 2);
		Assert.Equal(new[] { false, false, true, false, false, false, false, false },
			Enumerable.Range(1, 8).Select(i => ((GameObject)typeof(GenerateTracks).GetField("selectCar" + i).GetValue(Find<GenerateTracks>("GenerateTracks"))).activeSelf));
		Assert.Equal("truck _3", truck.name);
		GameObject[] pieces = Enumerable.Range(1, 3).Select(i => GameObject.Find("road piece " + i + "(Clone)")).ToArray();
		// The three road pieces start 109.55 apart from z 50. Passing 120 moves the first to
		// 378.65, one length beyond the third piece at 269.1.
		Assert.Equal(new[] { 50f, 159.55f, 269.1f }, pieces.Select(p => p.transform.position.z));
		MoveTo(120);
		Assert.Equal(378.65f, pieces[0].transform.position.z, 2);
		MoveTo(2000);
		Type("wait 0.5");
		// The furthest piece lies at least 150 ahead, the pieces one length of 109.55 apart.
		Assert.InRange(pieces.Max(p => p.transform.position.z) - At.z, 150f, 260f);
		Assert.Equal(219.1f, pieces.Max(p => p.transform.position.z) - pieces.Min(p => p.transform.position.z), 1);
	}
}
