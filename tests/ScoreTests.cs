/*
 * Drives on the highway and checks scoring: coin columns, coins collected or cleared, overtakes
 * counted, and the live score compared with the saved high score. Coins are looked up by their
 * Coin tag each time because the count changes as coins are removed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScoreTests : Highway
{
	static GameObject[] Coins() => GameObject.FindGameObjectsWithTag("Coin");

	[Fact]
	public void ColumnsOfFiveCoinsAreCollectedAndClearedBehind()
	{
		Drive(1);
		Assert.Equal(5, Coins().Length);
		Assert.Single(Coins().Select(c => c.transform.position.x).Distinct());
		// One column holds five coins 10 apart, from z 200 to 240, all at the same x. Two seconds
		// later a second column of five has appeared.
		Assert.Equal(new[] { 200f, 210f, 220f, 230f, 240f }, Coins().Select(c => Mathf.Round(c.transform.position.z)).OrderBy(z => z));
		Type("wait 2");
		Assert.Equal(10, Coins().Length);

		// A coin placed on the truck's x is collected: the text reads "$ 1", the coin sound plays
		// and nine coins remain. A coin moved with Place to -21, 15 is gone one frame later.
		Place(Coins()[0], 5, At.x);
		Type("wait 0.2");
		Assert.Equal("$ 1", truck.coin_txtobj.text);
		Assert.True(Find<BGSound>("forSound").coinSound.isPlaying);
		Assert.Equal(9, Coins().Length);
		Place(Coins()[0], -21, 15f);
		Type("wait 0.02");
		Assert.Equal(8, Coins().Length);

		Drive(3);
		Assert.Empty(Coins());
	}

	[Fact]
	public void PassingTheOvertakeCarBesideTheTruckCountsOnceAndOthersNever()
	{
		Drive(1);
		// Only enemy2, 3.4 beside the truck, counts as an overtake and plays "aa"; enemy3 at -5
		// never counts. Afterwards enemy2's givePoint is 0, so placing it again adds nothing.
		Place(Car("enemy2"), 10, At.x + 3.4f);
		Place(Car("enemy3"), 20, At.x - 5f);
		Type("wait 2");
		Assert.Equal(1, truck.overTake);
		Assert.True(truck.animCoin.IsPlaying("aa"));
		Assert.Equal(0, Car("enemy2").GetComponent<AutoEnemy2>().givePoint);
		Place(Car("enemy2"), 10, At.x + 3.4f);
		Type("wait 2");
		Assert.Equal(1, truck.overTake);
	}

	[Fact]
	public void LiveScoreWeighsCoinsAndOvertakesAndBeatsTheHighScore()
	{
		// Two coins plus one overtake give a score of 27, which beats the saved 20 and is written
		// to highScore. One coin alone gives 11, which leaves the saved 1000 unchanged.
		PlayerPrefs.SetFloat("highScore", 20f);
		Drive(1);
		Place(Coins()[0], 5, At.x);
		Place(Coins()[1], 8, At.x);
		Place(Car("enemy2"), 10, At.x + 3.4f);
		Type("wait 2");
		Assert.Equal("27", truck.score_txtobj.text);
		Assert.Equal(27f, PlayerPrefs.GetFloat("highScore"));

		PlayerPrefs.SetFloat("highScore", 1000f);
		Drive(1);
		Place(Coins()[0], 5, At.x);
		Type("wait 1");
		Assert.Equal("11", truck.score_txtobj.text);
		Assert.Equal(1000f, PlayerPrefs.GetFloat("highScore"));
	}
}
