/*
 * Unit tests buy green units, set up red ones by cloning the AI's prefabs, and play frames until
 * the units fight, shoot or reach a base. They then check money, exp, health and base damage.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class UnitTests : GameTest
{
	[Fact]
	public void AStoneAgeUnitIsPaidForAndStandsAtTheGreenSpawnWhileItsEntranceIsFree()
	{
		Play();
		Do("unit 1");
		// Unit 1 leaves 900 and stands at the green spawn, x -10.
		Assert.Equal(900, GM.money);
		Assert.Equal(-10f, All<Green_UnitA_Script>().Single().transform.position.x, 1);
		// The first unit still fills the entrance, so the second is refused and nothing is
		// charged.
		Do("unit 2");
		Assert.Equal("Wait until the entrance is free!", Shown("MessageText"));
		Assert.Equal(900, GM.money);
		GM.money = 50;
		// A second of play lets the entrance clear, so the later refusal comes from having only
		// 50.
		Host.Run(1f);
		Do("unit 3");
		Assert.Equal("Not enough Money!", Shown("MessageText"));
		Assert.Single(All<Green_UnitA_Script>());
	}

	[Fact]
	public void EgyptUnitsAreBoughtOnceTheAgeIsTwo()
	{
		Play();
		GM.exp = 4000;
		// At age 2 the Egypt panel opens, and Egypt unit 3 leaves 400.
		Do("ageup", "units", "egypt-unit 3");
		Assert.NotNull(GameObject.Find("EqyptsUnitsPanel"));
		Assert.Equal(400, GM.money);
		Assert.Equal("EgyptTank(Clone)", All<Green_UnitA_Script>().Single().gameObject.name);
	}

	[Fact]
	public void MeleeUnitsFightAndTheKillersSideGainsMoneyAndExp()
	{
		Play();
		Do("unit 1");
		var green = All<Green_UnitA_Script>().Single();
		// Damage of 100 kills a 90-health red unit in one blow. The kill pays 120 exp and raises
		// money from 900 to 1080.
		green.min_damage = green.max_damage = 100;
		RunUntil(() => GM.exp > 0);
		Assert.Equal(120, GM.exp);
		Assert.Equal(1080, GM.money);
		// With 1 health the green unit dies next, paying the red side up to 1180; 0.6 s later the
		// green unit is gone.
		green.health = 1;
		RunUntil(() => GM.enemy_money > 1000);
		Assert.Equal(1180, GM.enemy_money);
		Host.Run(0.6f);
		Assert.Empty(All<Green_UnitA_Script>());
	}

	[Fact]
	public void AFoeThatDiesWhileAMeleeBlowIsOnItsWayIsPaidForOnce()
	{
		Play();
		Find<RedSpawnCheck>("Spawnpoint_Red").spawn_free = false;
		GameObject redMelee = Find<Red_AI_Script>("Red_AI").RedUnits[0];
		// Turned -90 about y, this red unit is placed at x 5, where the green unit meets it while
		// the red spawn is blocked.
		var red = (Object.Instantiate(redMelee, new Vector3(5, 0.5f, 0), Quaternion.Euler(0, -90, 0)) as GameObject).GetComponent<Red_UnitA_Script>();
		Do("unit 1");
		var green = All<Green_UnitA_Script>().Single();
		RunUntil(() => green.is_attacking);
		// Killing the foe while the green blow is on its way must still pay a single 120-exp
		// reward.
		red.TakeDamage(90);
		Host.Run(1.5f);
		Assert.Equal(120, GM.exp);
		red = (Object.Instantiate(redMelee, new Vector3(5, 0.5f, 0), Quaternion.Euler(0, -90, 0)) as GameObject).GetComponent<Red_UnitA_Script>();
		RunUntil(() => red.is_attacking);
		green.TakeDamage(90);
		Host.Run(1.5f);
		// In the mirror case, red gains once for the green kill and reaches 1180, the same as a
		// single kill.
		Assert.Equal(1180, GM.enemy_money);
	}

	[Fact]
	public void AMeleeUnitThatDiesWhileItsBlowOnTheBaseIsOnItsWayDealsNothing()
	{
		Play();
		Find<RedSpawnCheck>("Spawnpoint_Red").spawn_free = false;
		Do("unit 1");
		var green = All<Green_UnitA_Script>().Single();
		RunUntil(() => green.is_attacking_base);
		// 0.6 s into the base attack a blow is on its way when the green unit is killed, and the
		// red base then takes nothing.
		Host.Run(0.6f);
		green.TakeDamage(90);
		Host.Run(1f);
		Assert.Equal(0, Find<Red_Base_Script>("Base_Red").base_damaged_total);
		GameObject redMelee = Find<Red_AI_Script>("Red_AI").RedUnits[0];
		// Placed at x -8, the red unit reaches the green base for the mirror check.
		var red = (Object.Instantiate(redMelee, new Vector3(-8, 0.5f, 0), Quaternion.Euler(0, -90, 0)) as GameObject).GetComponent<Red_UnitA_Script>();
		RunUntil(() => red.is_attacking_base);
		Host.Run(0.6f);
		red.TakeDamage(90);
		Host.Run(1f);
		Assert.Equal(0, Find<Green_Base_Script>("Base_Green").base_damaged_total);
	}

	[Fact]
	public void RangedUnitsShootBulletsThatHurtTheOtherSideAndItsBase()
	{
		Play();
		Find<RedSpawnCheck>("Spawnpoint_Red").spawn_free = false;
		var ai = Find<Red_AI_Script>("Red_AI");
		// A red ranged unit is cloned at the red spawn while the spawn is blocked, so exactly one
		// ranged unit stands on each side.
		Object.Instantiate(ai.RedUnits[1], ai.Spawnpoint_R.position, ai.Spawnpoint_R.rotation);
		Do("unit 2");
		var green = All<Green_UnitA_Script>().Single();
		var red = All<Red_UnitA_Script>().Single();
		RunUntil(() => All<Green_Bullet_ScriptA>().Any());
		// Each bullet carries damage between 10 and 15.
		Assert.InRange(All<Green_Bullet_ScriptA>().Single().damage, 10, 15);
		RunUntil(() => red.health < 90 && green.health < 90);
		// Huge health lets the green unit outlive the red one and reach the red base; the roles
		// are then swapped.
		green.health = 100000;
		RunUntil(() => Find<Red_Base_Script>("Base_Red").base_damaged_total > 0);
		red = (Object.Instantiate(ai.RedUnits[1], ai.Spawnpoint_R.position, ai.Spawnpoint_R.rotation) as GameObject).GetComponent<Red_UnitA_Script>();
		green.TakeDamage(100000);
		red.health = 100000;
		RunUntil(() => Find<Green_Base_Script>("Base_Green").base_damaged_total > 0);
	}

	[Fact]
	public void TheMeteorShowerWaitsThirtySecondsThenHurtsRedUnitsByThreeHundred()
	{
		Play();
		// Right after the level starts, special leaves canStart true; after 30 s the text reads
		// Use Spell and a second special casts.
		Do("special");
		Assert.True(Find<MeteorShowerScript>("MeteorHolder").canStart);
		Host.Run(30f);
		Assert.Equal("Use Spell", Shown("SpellTimeText"));
		Do("special");
		// Exactly -210 means one 300-point hit on a 90-health red unit.
		RunUntil(() => All<Red_UnitA_Script>().Any(r => r.health == 90 - 300));
	}
}
