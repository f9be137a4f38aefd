/*
 * A shared base for the game tests. The constructor resets the static time scale and seeds the
 * random generator. Play builds a level through Game.Start, Do feeds command lines to Game.Do, and
 * the helpers read the scene back by name or by component. Tests run one at a time because the
 * host's scene, routines and physics are static. The manager, base and small-part tests below
 * build on it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a level through the example's loader and plays it as a player would.
public abstract class GameTest
{
	protected GameTest()
	{
		// Time.timeScale is static and a test can leave it at 0 or 2 (pause, speed), so each test
		// starts back at 1.
		Time.timeScale = 1f;
		// A fixed seed makes random rolls, such as unit damage, come out the same on every run.
		Random.InitState(1);
	}

	protected static void Play(int level = 2, bool imgui = false) { Game.Start(level, imgui); }
	protected static void Do(params string[] lines) { foreach (string line in lines) Game.Do(line); }
	/// <summary>
	/// Looked up again on each access, so after a level reload it returns the new level's manager.
	/// </summary>
	protected static GameManagerScript GM { get { return Find<GameManagerScript>("GameManager"); } }
	protected static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
	protected static string Shown(string name) { return Find<Text>(name).text; }
	/// <summary>
	/// Host.Objects yields only active objects, so components on inactive or prefab objects are
	/// never counted.
	/// </summary>
	protected static T[] All<T>() { return Host.Objects.Select(o => o.GetComponent<T>()).Where(c => c != null).ToArray(); }

	protected static void RunUntil(System.Func<bool> done)
	{
		// Caps the wait at 10000 frames, 200 seconds of game time at 0.02 each. The final assert
		// makes a condition that is never met fail the test instead of looping.
		for (int frame = 0; frame < 10000 && !done(); frame++) Host.Frame(Host.FrameTime);
		Assert.True(done());
	}
}

public class GameManagerTests : GameTest
{
	[Fact]
	public void TextsShowGoldAndExpAndTheEnemyGainsFiveExpEveryTwoSeconds()
	{
		Play();
		GM.money = 750;
		GM.exp = 120;
		// Run(5f) plays 250 frames, 5 seconds, in which two ticks of 5 exp give 10.
		Host.Run(5f);
		Assert.Equal("750 $", Shown("GoldText"));
		Assert.Equal("120 xp", Shown("ExpText"));
		Assert.Equal(10, GM.enemy_exp);
	}

	[Fact]
	public void AMessageShowsInThePanelForThreeSeconds()
	{
		Play();
		GM.money = 50;
		Do("unit 1");
		Assert.Equal("Not enough Money!", Shown("MessageText"));
		// After 2.9 s the panel is still there; 0.2 s more, 3.1 s in all, removes it.
		Host.Run(2.9f);
		Assert.NotNull(GameObject.Find("MessagePanel"));
		Host.Run(0.2f);
		Assert.Null(GameObject.Find("MessagePanel"));
	}
}

public class BaseTests : GameTest
{
	[Fact]
	public void DamageShowsInTheHpTextAndBarAndAFallenBaseEndsTheBattle()
	{
		Play();
		var green = Find<Green_Base_Script>("Base_Green");
		var red = Find<Red_Base_Script>("Base_Red");
		// Each base starts at 4000 here: 1000 damage leaves 3000 and a bar scale of 0.75, and 3000
		// damage leaves 1000 and 0.25.
		green.TakeDamage(1000);
		red.TakeDamage(3000);
		Host.Frame(Host.FrameTime);
		Assert.Equal("3000", Shown("GreenBaseHP"));
		Assert.Equal(0.75f, green.HpBar.transform.localScale.x, 3);
		Assert.Equal("1000", Shown("RedBaseHP"));
		Assert.Equal(0.25f, red.HpBar.transform.localScale.x, 3);
		// Raising the red total to 4000 brings down the red base and loads level 4; a fallen green
		// base loads level 3 instead.
		red.base_damaged_total += 1000;
		Host.Frame(Host.FrameTime);
		Assert.Equal(4, Application.loadedLevel);
		Play();
		Find<Green_Base_Script>("Base_Green").TakeDamage(4000);
		Host.Frame(Host.FrameTime);
		Assert.Equal(3, Application.loadedLevel);
	}
}

public class SmallPartsTests : GameTest
{
	[Fact]
	public void ABulletLeavingTheFieldIsRemoved()
	{
		Play();
		GameObject bullet = Find<BuildingTurrets>("MenuHandler").Turrets[0].GetComponent<Green_GunA_Script>().Bullet;
		// Spawned at x 15, the bullet still exists after 0.2 s and is gone by 0.7 s.
		Object.Instantiate(bullet, new Vector3(15, 3, 0), Quaternion.identity);
		Host.Run(0.2f);
		Assert.Single(All<GreenTurret_BulletA_Script>());
		Host.Run(0.5f);
		Assert.Empty(All<GreenTurret_BulletA_Script>());
	}

	[Fact]
	public void SelfDestructRemovesItsObjectAfterPointEightSeconds()
	{
		Play();
		new GameObject("Explosion").AddComponent<SelfDestruct>();
		// The object is still there after 0.7 s and gone after 0.9 s, bracketing the 0.8 s delay.
		Host.Run(0.7f);
		Assert.NotNull(GameObject.Find("Explosion"));
		Host.Run(0.2f);
		Assert.Null(GameObject.Find("Explosion"));
	}

	[Fact]
	public void TheLoadingBarShrinksByTwoEverySecondAndTheMenuPanelIsPlaced()
	{
		Play(0);
		Host.Run(3.1f);
		// About three seconds at 0.02 per second shrink the bar from 1 to 0.94.
		Assert.Equal(0.94f, Find<PlayerHealth>("LoadingBar").healthBar.transform.localScale.x, 3);
		Play(1);
		Assert.Equal(-454.5f, Find<RectTransform>("MenuPanel").anchoredPosition.y);
	}
}
