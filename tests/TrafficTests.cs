/*
 * Checks the highway traffic. It covers which cars spawn for each mode, truck and slider density,
 * how cars far from the truck are moved ahead, the speed cap, lanes and blocked speed of every car
 * script, and the lane-change blinkers. EveryCar builds one same-direction and one oncoming copy
 * of each car that Truck_Drive holds, spread far apart and away from the truck.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TrafficTests : Highway
{
	[Fact]
	public void StartSpawnsTheCarsListedForTheModeAndTruck()
	{
		Drive(1);
		// Mode 1 spawns six same-direction cars, with enemy2 near z 300 at x 0.40. Truck index 7
		// leaves out enemy8.
		Assert.Equal(new[] { "enemy2", "enemy3", "enemy5", "enemy6", "enemy7", "enemy8" }, Traffic());
		Assert.InRange(Car("enemy2").transform.position.z, 300f, 302f);
		Assert.Equal(0.40f, Car("enemy2").transform.position.x, 2);
		Drive(1, chosen: 7);
		Assert.Equal(new[] { "enemy2", "enemy3", "enemy5", "enemy6", "enemy7" }, Traffic());

		// Mode 2 adds oncoming rev cars, which face -z while the others face +z.
		Drive(2);
		Assert.Equal(new[] { "enemy2", "enemy3", "enemy5", "enemy6", "enemy7", "enemy8", "rev2", "rev3", "rev5", "rev6", "rev7" }, Traffic());
		Assert.Equal(-1f, Car("rev5").transform.forward.z, 3);
		Assert.Equal(1f, Car("enemy5").transform.forward.z, 3);

		// Select is lazy, so each Drive runs only when ToArray enumerates it. Densities 0.9, 0.5,
		// 0.2 and 0.05 give 6, 5, 3 and 0 cars.
		var counts = new[] { 0.9f, 0.5f, 0.2f, 0.05f }.Select(density => { Drive(3, slider1: density); return Traffic().Length; });
		Assert.Equal(new[] { 6, 5, 3, 0 }, counts.ToArray());
	}

	[Fact]
	public void CarsTooFarBehindOrAheadAreRecycledAheadOfTheTruck()
	{
		Drive(1);
		// enemy2 placed at -701 reappears about 410 ahead of the truck. enemy3 placed at 1501 is
		// moved to 500 ahead and keeps x 14.
		Place(Car("enemy2"), -701, 0.40f);
		Place(Car("enemy3"), 1501, 14f);
		Type("wait 0.02");
		Assert.InRange(Car("enemy2").transform.position.z - At.z, 409f, 411f);
		Assert.InRange(Car("enemy3").transform.position.z - At.z, 499f, 501f);
		Assert.Equal(14f, Car("enemy3").transform.position.x, 2);

		// In mode 3 at density 0.9, enemy8 placed at -401 goes 1000 ahead, at an x between -21 and
		// 19.4.
		Drive(3, slider1: 0.9f);
		Place(Car("enemy8"), -401, 10.6f);
		Type("wait 0.02");
		Assert.InRange(Car("enemy8").transform.position.z - At.z, 999f, 1001f);
		Assert.InRange(Car("enemy8").transform.position.x, -21f, 19.4f);

		// In mode 2 each direction keeps its own side. enemy2 returns 420 ahead at x 3 to 19.2,
		// and rev2 returns 550 ahead at x -21 to -7.6, still facing -z.
		Drive(2);
		Place(Car("enemy2"), -901, 10f);
		Place(Car("rev2"), -901, -10f);
		Type("wait 0.02");
		Assert.InRange(Car("enemy2").transform.position.z - At.z, 419f, 421f);
		Assert.InRange(Car("enemy2").transform.position.x, 3f, 19.2f);
		Assert.InRange(Car("rev2").transform.position.z - At.z, 549f, 551f);
		Assert.InRange(Car("rev2").transform.position.x, -21f, -7.6f);
		Assert.Equal(-1f, Car("rev2").transform.forward.z, 3);
	}

	/// <summary>Every traffic car, one of each script, away from the others and the truck, in mode 3.</summary>
	List<Rigidbody> EveryCar(float sameX, float oncomingX)
	{
		Drive(3);
		var cars = new List<Rigidbody>();
		for (int i = 1; i <= 8; i++)
		{
			var same = (GameObject)typeof(Truck_Drive).GetField("Truck" + i).GetValue(truck);
			var oncoming = (GameObject)typeof(Truck_Drive).GetField("rev" + i).GetValue(truck);
			// Same-direction copies face +z from z 1060 and oncoming copies face -z from 3060,
			// each 60 further than the one before.
			cars.Add(Object.Instantiate(same, new Vector3(sameX, 4f, 1000f + 60f * i), Quaternion.Euler(0, 0, 0)).GetComponent<Rigidbody>());
			cars.Add(Object.Instantiate(oncoming, new Vector3(oncomingX, 4f, 3000f + 60f * i), Quaternion.Euler(0, 180, 0)).GetComponent<Rigidbody>());
		}
		return cars;
	}

	static bool Oncoming(Rigidbody c) => c.name.StartsWith("rev");

	/// <summary>Checked in the first two seconds, before any lane change begins.</summary>
	[Fact]
	public void EveryTrafficScriptCapsItsSpeedAndKeepsItsModesLanes()
	{
		// After half a second every car moves at 30 to 30.3 along the way it faces. Cars started
		// at x 25 settle near 19.4, and oncoming cars started at 0 settle near -6.9.
		List<Rigidbody> cars = EveryCar(25f, 0f);
		Type("wait 0.5");
		Assert.All(cars, c => Assert.InRange(c.velocity.magnitude, 30f, 30.3f));
		Assert.All(cars, c => Assert.Equal(c.transform.forward.z, c.velocity.normalized.z, 2));
		Assert.All(cars, c => Assert.InRange(c.position.x, Oncoming(c) ? -6.95f : 19.4f, Oncoming(c) ? -6.8f : 19.45f));

		// Pushed to x -25, every car stops near -21. After PlayerMode is set to 2, same-direction
		// cars started at 0 settle near 2.55.
		cars.ForEach(c => c.position = new Vector3(-25f, 4f, c.position.z));
		Type("wait 0.5");
		Assert.All(cars, c => Assert.InRange(c.position.x, -21.05f, -21f));
		PlayerPrefs.SetInt("PlayerMode", 2);
		cars.ForEach(c => c.position = new Vector3(0f, 4f, c.position.z));
		Type("wait 0.5");
		Assert.All(cars.Where(c => !Oncoming(c)), c => Assert.InRange(c.position.x, 2.55f, 2.6f));
	}

	[Fact]
	public void EveryTrafficScriptDrivesAtFortyWhileAnEnemyIsWithinFifteenAhead()
	{
		// After a second at cruising speed, each car gets a box tagged Enemy placed 12 ahead along
		// its facing, well inside the fifteen the test name cites.
		List<Rigidbody> cars = EveryCar(0f, -10f);
		Type("wait 1");
		foreach (Rigidbody c in cars)
		{
			var blocker = new GameObject("blocker") { tag = "Enemy" };
			blocker.AddComponent<BoxCollider>().size = new Vector3(2, 3, 5);
			blocker.transform.position = c.position + c.transform.forward * 12f;
		}
		Type("wait 0.02");
		// Set to 40 after the cap; the step's push of 10 is added on top.
		Assert.All(cars, c => Assert.InRange(c.velocity.magnitude, 40f, 40.21f));
	}

	[Fact]
	public void LaneChangesBlinkTheirLightsInTheScriptsThatStartThem()
	{
		Drive(2);
		RivAutoEnemy3 oncoming = Car("rev3").GetComponent<RivAutoEnemy3>();
		AutoEnemy3 same = Car("enemy3").GetComponent<AutoEnemy3>();
		AutoEnemy2 steady = Car("enemy2").GetComponent<AutoEnemy2>();
		float oncomingX = oncoming.transform.position.x, sameX = same.transform.position.x;
		// Counts off-to-on switches of each car's lights over 400 frames of 0.02 s, that is 8
		// seconds.
		int[] blinks = new int[3];
		bool[] was = new bool[3];
		for (int frame = 0; frame < 400; frame++)
		{
			Type("wait 0.02");
			bool[] lit = { oncoming.left.enabled || oncoming.right.enabled, same.left.enabled || same.right.enabled, steady.left.enabled || steady.right.enabled };
			for (int i = 0; i < 3; i++)
			{
				if (lit[i] && !was[i]) blinks[i]++;
				was[i] = lit[i];
			}
		}
		// rev3 and enemy3 blink 3 to 10 times and end up at a new x, while enemy2 never lights.
		Assert.InRange(blinks[0], 3, 10);
		Assert.InRange(blinks[1], 3, 10);
		Assert.Equal(0, blinks[2]);
		Assert.NotEqual(oncomingX, oncoming.transform.position.x);
		Assert.NotEqual(sameX, same.transform.position.x);
	}

	/// <summary>rev3, rev6 and rev8 in lane -10, each near the truck's start at z = 0 as its first lane change ends.</summary>
	[Fact]
	public void OncomingCarsChangeLaneAlongXOnlyWithTheirLightsBlinking()
	{
		Drive(3);
		// Each oncoming copy starts at x -10 at the listed z. After 750 frames, 15 s, each has lit
		// a light and left the band from -12 to -8 while keeping y at 4.
		var cars = new[] { (rev: 3, z: 240f), (rev: 6, z: 400f), (rev: 8, z: 430f) }.Select(c =>
			Object.Instantiate((GameObject)typeof(Truck_Drive).GetField("rev" + c.rev).GetValue(truck), new Vector3(-10f, 4f, c.z), Quaternion.Euler(0, 180, 0))).ToList();
		var blinked = new bool[3];
		for (int frame = 0; frame < 750; frame++)
		{
			Type("wait 0.02");
			for (int i = 0; i < 3; i++) blinked[i] |= cars[i].GetComponentsInChildren<Light>().Any(l => l.enabled);
		}
		Assert.All(blinked, Assert.True);
		Assert.All(cars, c => Assert.NotInRange(c.transform.position.x, -12f, -8f));
		Assert.All(cars, c => Assert.Equal(4f, c.transform.position.y, 3));
	}
}
