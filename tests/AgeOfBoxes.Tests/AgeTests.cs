/*
 * Both tests play a level-2 battle and check each age advance. The player's advance comes through
 * the ageup command at set exp amounts. The red AI's comes from raising its exp between single
 * frames. Each advance also checks base health and the swapped geometry, and the last age loads a
 * level.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AgeTests : GameTest
{
	[Fact]
	public void TheAgeGoesUpAtFourThousandExpAndTheNextAgeLoadsAtEightThousand()
	{
		Play();
		Do("units", "ageup");
		// At age 1, with the starting exp below 4000, the command only shows this message.
		Assert.Equal("You need at least 4000 exp for the next Age!", Shown("MessageText"));
		Assert.Equal(1, GM.age);
		GM.exp = 4000;
		Do("ageup");
		Assert.Equal(2, GM.age);
		Assert.Equal(13000, Find<Green_Base_Script>("Base_Green").base_health);
		Assert.Null(GameObject.Find("StoneAgeUnitsPanel"));
		// After age 2, entry 2 of the base's geometry array is active and entry 1 is not; the
		// tower's geometry switch follows the same indexing.
		GameObject[] bases = Find<BaseGeometrySwitch>("Base_Green").Bases;
		Assert.True(bases[2].activeSelf && !bases[1].activeSelf);
		GameObject[] tower = Find<BuildingTowers>("MenuHandler").Towers[0].GetComponent<TowerGeometrySwitch>().Towers;
		Assert.True(tower[2].activeSelf && !tower[1].activeSelf);
		// 8000 exp at age 2 loads level 5 rather than raising the age again.
		GM.exp = 8000;
		Do("ageup");
		Assert.Equal(5, Application.loadedLevel);
	}

	[Fact]
	public void TheRedAiSpawnsBuildsAndAgesByItsExp()
	{
		Play();
		var entrance = Find<RedSpawnCheck>("Spawnpoint_Red");
		Host.Frame(Host.FrameTime); // the AI begins its wait while the entrance is free, then finds it taken
		entrance.spawn_free = false;
		Host.Run(5f);
		Assert.Empty(All<Red_UnitA_Script>());
		entrance.spawn_free = true;
		RunUntil(() => All<Red_UnitA_Script>().Any());
		var ai = Find<Red_AI_Script>("Red_AI");
		// The first red tower appears only once enemy_exp reaches 400, checked one frame after
		// setting it.
		Assert.False(ai.Towers[0].activeSelf);
		GM.enemy_exp = 400;
		Host.Frame(Host.FrameTime);
		Assert.True(ai.Towers[0].activeSelf);
		// Each exp step swaps the red turret for another prefab's clone, and Single() shows that
		// the previous gun is gone rather than joined.
		foreach (var step in new[] { (600, "RedFlintStoneGun"), (2000, "RedBambooGun"), (3200, "RedBoneGun") })
		{
			GM.enemy_exp = step.Item1;
			Host.Frame(Host.FrameTime);
			Assert.Equal(step.Item2 + "(Clone)", All<Red_GunA_Script>().Single().gameObject.name);
		}
		GM.enemy_exp = 4001;
		Host.Frame(Host.FrameTime);
		Assert.Equal(2, GM.enemy_age);
		Assert.Equal(13000, Find<Red_Base_Script>("Base_Red").base_health);
		Assert.True(GameObject.Find("StoneAgeComputerBase").GetComponentInChildren<CompBaseGeoSwitch>().Bases[2].activeSelf);
		Assert.True(ai.Towers[0].GetComponent<CompTowerGeoSwitch>().myTowers[2].activeSelf);
		GM.enemy_exp = 8001;
		Host.Frame(Host.FrameTime);
		Assert.Equal(5, Application.loadedLevel);
	}
}
