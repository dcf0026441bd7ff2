/*
 * Loads the Road scene with a chosen truck index and checks the TruckController. The checks cover
 * rear-wheel motor and brake torque from keys and touch buttons, front-wheel steering, where the
 * wheel meshes sit, the reset below ground, and track pieces moved ahead as the truck advances.
 * Each test sets state on the truck or its transform directly, then waits at least one frame so
 * the controller can react.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RoadTests : Play
{
	TruckController truck;

	/// <summary>
	/// Saves the index under carSelected111 before loading so the scene uses it. Indices up to 5
	/// find the object named 10 plus the index, so 0 finds "10"; larger ones, such as 7, find "4".
	/// The controller is kept in truck for Velocity and Rear.
	/// </summary>
	TruckController Road(int chosen = 0)
	{
		PlayerPrefs.SetInt("carSelected111", chosen);
		Type("load Road");
		return truck = Find<TruckController>(chosen <= 5 ? (10 + chosen).ToString() : "4");
	}

	Vector3 Velocity => truck.GetComponent<Rigidbody>().velocity;
	WheelCollider[] Rear => new[] { truck.RearLeftWheel, truck.RearRightWheel };

	[Fact]
	public void GasPushesAlongTheRoadUntilTopSpeedThenTheRearWheelsBrake()
	{
		Road();
		Type("key UpArrow down", "wait 0.1");
		// After 0.1 s of gas, both rear wheels push with 140 and no brake, and the truck moves
		// along +z with almost no sideways drift.
		Assert.All(Rear, w => Assert.Equal((140f, 0f), (w.motorTorque, w.brakeTorque)));
		Assert.True(Velocity.z > 5 && System.Math.Abs(Velocity.x) < 0.01f);
		Type("wait 2");
		// Multiplying m/s by 3.6 gives km/h. After two seconds the speed lies between 150 and 161
		// km/h, and the rear wheels have gone from motor torque to a 30 brake.
		Assert.InRange(Velocity.magnitude * 3.6f, 150f, 161f);
		Assert.All(Rear, w => Assert.Equal((0f, 30f), (w.motorTorque, w.brakeTorque)));
		// Holding the touch button at top speed keeps the speed above 150, and releasing it leaves
		// the 30 brake in place.
		Type("key UpArrow up", "click touchDownForword", "wait 0.02");
		Assert.True(truck.speed > 150);
		Type("click touchUpForword", "wait 0.02");
		Assert.All(Rear, w => Assert.Equal((0f, 30f), (w.motorTorque, w.brakeTorque)));
	}

	[Fact]
	public void ReverseDrivesTheRearWheelsBackwardAndBelowGroundTheTruckIsReset()
	{
		Road();
		Type("key DownArrow down", "wait 0.1");
		// Reverse drives both rear wheels with -100 and no brake, moving the truck along -z with
		// no vertical speed.
		Assert.All(Rear, w => Assert.Equal((-100f, 0f), (w.motorTorque, w.brakeTorque)));
		Assert.True(Velocity.z < -5 && System.Math.Abs(Velocity.y) < 0.01f, Velocity.ToString());
		Type("key DownArrow up", "click touchDownBack", "wait 0.02");
		Assert.All(Rear, w => Assert.Equal(-100f, w.motorTorque));
		Type("click touchUpBack", "wait 0.02");
		Assert.All(Rear, w => Assert.Equal((0f, 30f), (w.motorTorque, w.brakeTorque)));

		// The truck is moved below the ground, and one frame later it stands exactly at
		// resetPoint.
		truck.transform.position = new Vector3(3f, -0.5f, 40f);
		Type("wait 0.02");
		Assert.Equal(truck.resetPoint.position, truck.transform.position);
	}

	[Fact]
	public void SteeringTurnsTheFrontWheelsAndStraightensWithoutInput()
	{
		Road();
		// With leftCheck set and currentsteer at -20, both front wheels take -20 in the next
		// frame. With neither flag set, the steer angle and the wheels return to 0.
		truck.leftCheck = true;
		truck.currentsteer = -20f;
		Type("wait 0.02");
		Assert.Equal(-20f, truck.FrontLeftWheel.steerAngle);
		Assert.Equal(-20f, truck.FrontRightWheel.steerAngle);
		truck.leftCheck = false;
		truck.rightCheck = true;
		truck.currentsteer = 25f;
		Type("wait 0.02");
		Assert.Equal(25f, truck.FrontRightWheel.steerAngle);
		truck.rightCheck = false;
		Type("wait 0.02");
		Assert.Equal(0f, truck.FrontLeftWheel.steerAngle);
		Assert.Equal(0f, truck.currentsteer);
	}

	[Fact]
	public void WheelMeshesSitOnTheGroundOrHangAndMoveFollowsTheTruck()
	{
		Road();
		Type("key UpArrow down", "wait 0.5");
		Transform[] meshes = { truck.FL, truck.FR, truck.RL, truck.RR };
		// Half a second into driving, every mesh rests at height 0.5 and matches its collider
		// along z, while move copies the truck's position and rotation.
		Assert.All(meshes, m => Assert.Equal(0.5f, m.position.y, 3));
		Assert.Equal(truck.FrontLeftWheel.transform.position.z, truck.FL.position.z, 3);
		Assert.Equal(truck.transform.position, truck.move.position);
		Assert.Equal(truck.transform.rotation.w, truck.move.rotation.w, 5);
		// Once the truck is lifted 5 units the wheels hang free, and each mesh sits 0.3 below the
		// front-left collider.
		truck.transform.position += new Vector3(0, 5, 0);
		Type("wait 0.02");
		Assert.All(meshes, m => Assert.Equal(truck.FrontLeftWheel.transform.position.y - 0.3f, m.position.y, 3));
	}

	[Fact]
	public void TrackGenerateMovesItsThreeSegmentsAheadInTurn()
	{
		// With index 7 there are three segment clones at z 4666, 4461 and 2026. At z 511 the first
		// moves to about 6181.8; at 1012 the second moves to x -14.8, y 0, z about 5964.
		Road(7);
		GameObject[] segments = Enumerable.Range(1, 3).Select(i => GameObject.Find("segment " + i + "(Clone)")).ToArray();
		Assert.Equal(new[] { 4666f, 4461f, 2026f }, segments.Select(s => s.transform.position.z));
		truck.transform.position = new Vector3(0, 1.5f, 511f);
		Type("wait 0.02");
		Assert.Equal(6181.8f, segments[0].transform.position.z, 1);
		truck.transform.position = new Vector3(0, 1.5f, 1012f);
		Type("wait 0.02");
		Assert.Equal(new[] { -14.8f, 0f, 5964f }, new[] { segments[1].transform.position.x, segments[1].transform.position.y, Mathf.Round(segments[1].transform.position.z) });
	}

	[Fact]
	public void Path1MakesSegmentsAheadAndKeepsNoMoreThanThree()
	{
		Road();
		// Counts the engine's objects whose names start with "path segment". One exists at load,
		// and a second appears at z 4461 once the truck passes 11. Far ahead, at 3000, there are
		// still only three, one of them beyond the truck.
		GameObject[] Made() => Engine.Objects.Where(g => g.name.StartsWith("path segment")).ToArray();
		Assert.Single(Made());
		truck.transform.position = new Vector3(0, 1.5f, 11f);
		Type("wait 0.02");
		Assert.Equal(new[] { 4461f }, Made().Skip(1).Select(s => Mathf.Round(s.transform.position.z)));
		truck.transform.position = new Vector3(0, 1.5f, 3000f);
		Type("wait 0.5");
		Assert.Equal(3, Made().Length);
		Assert.True(Made().Max(s => s.transform.position.z) > 3000);
	}
}
