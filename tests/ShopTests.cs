using UnityEngine;
using Xunit;

public class ShopTests : Play
{
	[Fact]
	public void BrowsingLeftFromTheFirstTruckWrapsToTheLast()
	{
		Type("click PlayClick", "wait 0.1", "click getLeftHit");
		Assert.True(GameObject.Find("truck8").activeSelf);
		Assert.Null(GameObject.Find("truck1"));
		Assert.Equal(7, PlayerPrefs.GetInt("carSelected111"));
	}
}
