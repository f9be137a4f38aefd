/*
 * Turret tests buy, place, sell and fire green turrets and let the red AI's turret fire. They also
 * buy towers in turn and drive the same actions through the IMGUI buttons, checking money, spot
 * tags, messages and clones.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TurretTests : GameTest
{
	[Fact]
	public void ATurretIsBuiltOnTheClickedOpenSpotWhenPaidFor()
	{
		Play();
		Do("turret 2", "click TurretSpot1");
		// Placing turret 2 leaves 700 and closes the spot, and the gun sits at the spot's height.
		Assert.Equal(700, GM.money);
		Assert.Equal("TurretSpotClosed", GameObject.Find("TurretSpot1").tag);
		Assert.Equal(GameObject.Find("TurretSpot1").transform.position.y, GameObject.Find("BambooGun(Clone)").transform.position.y);
		// A closed spot refuses a second turret and only shows a message.
		Do("turret 1", "click TurretSpot1");
		Assert.Equal("Spot is taken already! Sell old Turret first!", Shown("MessageText"));
		GM.money = 100;
		Do("turret 3", "click TurretSpot2");
		Assert.Equal("Not enough Money!", Shown("MessageText"));
		// A refused purchase leaves the spot open and adds no gun.
		Assert.Equal("TurretSpotOpen", GameObject.Find("TurretSpot2").tag);
		Assert.Single(All<Green_GunA_Script>());
	}

	[Fact]
	public void ASoldTurretGivesHalfItsPriceBackAndOpensItsSpot()
	{
		Play();
		// Buying turret 1 and selling it back on the same spot leaves 900 and reopens the spot.
		Do("turret 1", "click TurretSpot3", "sell", "click TurretSpot3");
		Assert.Equal(900, GM.money);
		Assert.Equal("TurretSpotOpen", GameObject.Find("TurretSpot3").tag);
		Assert.Empty(All<Green_GunA_Script>());
	}

	[Fact]
	public void AGreenTurretShootsRedUnitsInRange()
	{
		Play();
		Do("turret 1", "click TurretSpot1");
		// Red units start with 90 health, so any unit below 90 has been hit.
		RunUntil(() => All<Red_UnitA_Script>().Any(r => r.health < 90));
	}

	[Fact]
	public void ARedTurretShootsGreenUnitsInRange()
	{
		Play();
		// Blocking the red spawn keeps red units away. 600 enemy exp gives the red side its tower
		// and first gun, so only that turret can hurt the green unit, and x above 4 places the hit
		// near the red side.
		Find<RedSpawnCheck>("Spawnpoint_Red").spawn_free = false;
		GM.enemy_exp = 600;
		Do("unit 1");
		var green = All<Green_UnitA_Script>().Single();
		RunUntil(() => green.health < 90);
		Assert.True(green.transform.position.x > 4f);
	}

	[Fact]
	public void TowersAreBoughtInTurnUntilMaxed()
	{
		Play();
		GameObject[] towers = Find<BuildingTowers>("MenuHandler").Towers;
		Do("tower");
		Assert.True(towers[1].activeSelf);
		Assert.False(towers[2].activeSelf);
		Assert.Equal("1000 $", Shown("TowerPriceText"));
		Do("tower");
		Assert.Equal("Not enough Money!", Shown("MessageText"));
		GM.money = 7000;
		// From 7000, the remaining three towers cost exactly all of it, and the fifth entry is
		// then active.
		Do("tower", "tower", "tower");
		Assert.Equal(0, GM.money);
		Assert.True(towers[4].activeSelf);
		Assert.Equal("maxed", Shown("TowerPriceText"));
		Do("tower");
		Assert.Equal("You have the max amount of towers already!", Shown("MessageText"));
	}

	[Fact]
	public void TheOlderOnGuiControlsBuySellAndCast()
	{
		Play(2, true);
		// One frame runs OnGUI so that Host.Drawn holds the buttons before anything is clicked.
		Host.Frame(Host.FrameTime);
		Do("click Buy Unit", "click Unit A");
		Assert.Single(All<Green_UnitA_Script>());
		var scroll = Host.Drawn.First(d => d.Value == ">").Key;
		// Drawn rects use top-left coordinates while mouse positions count up from the bottom. So
		// y becomes Screen.height - scroll.y - 1, one pixel inside the scroll button's top-left
		// corner.
		Host.Press(new Vector3(scroll.x + 1, Screen.height - scroll.y - 1, 0));
		Host.Run(0.2f);
		Host.Release();
		Assert.Equal(1f, Camera.main.transform.position.x, 3);
		Do("click Buy Gun", "click GunA", "click TurretSpot1");
		Assert.NotNull(GameObject.Find("Green_GunA(Clone)"));
		Assert.Equal(700, GM.money);
		Do("click Sell Gun", "click TurretSpot1");
		Assert.Null(GameObject.Find("Green_GunA(Clone)"));
		Do("click Buy Gun", "click GunB", "click TurretSpot2");
		Assert.NotNull(GameObject.Find("BambooGun(Clone)"));
		Assert.Equal(600, GM.money);
		Do("click Tower+");
		Assert.Equal(100, GM.money);
		// Thirty seconds pass before the spell is cast; afterwards canStart is false.
		Host.Run(30f);
		Do("click Special");
		Assert.False(Find<MeteorShowerScript>("MeteorHolder").canStart);
	}
}
