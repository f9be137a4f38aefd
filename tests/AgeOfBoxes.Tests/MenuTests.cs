/*
 * Press the camera, option, menu and build controls through Game.Do. Each test then checks what
 * the controls leave behind: camera position, time scale, mixer values, loaded level, the animator
 * flag, open panels and the turret-buying flag.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void CameraButtonsMoveTheCameraWhileHeldWithinSevenEachWay()
	{
		Play();
		Do("right-press");
		Host.Run(0.2f);
		Do("right-release");
		float x = Camera.main.transform.position.x;
		// Holding the button for these frames moved the camera to 3.3. Staying put after release
		// shows that it moves only while held.
		Assert.Equal(3.3f, x, 3);
		Host.Run(1f);
		Assert.Equal(x, Camera.main.transform.position.x);
		Do("left-press");
		Host.Run(3f);
		// Three seconds of holding left would go far past -7, so landing between -7.3 and -7 shows
		// that the move stops at the limit.
		Assert.InRange(Camera.main.transform.position.x, -7.3f, -7f);
	}

	[Fact]
	public void OptionsPauseResumeBySpeedAndSetTheMixerLevels()
	{
		Play();
		Do("pause");
		Assert.Equal(0f, Time.timeScale);
		Do("resume");
		Assert.Equal(1f, Time.timeScale);
		// Resume after speed restores 2, not 1, so it returns to the chosen speed.
		Do("speed", "pause", "resume", "sfx -20", "music -5");
		Assert.Equal(2f, Time.timeScale);
		var mixer = Find<Options>("MenuHandler").masterMixer;
		mixer.GetFloat("SfxVol", out float sfx);
		mixer.GetFloat("musicVol", out float music);
		Assert.Equal((-20f, -5f), (sfx, music));
	}

	[Fact]
	public void TheLogoLeadsToTheMenuWhoseButtonsWorkAndEveryEndLeadsBack()
	{
		Play(0);
		// The logo stays through 7.9 s, and the menu is loaded by 8.1 s.
		Host.Run(7.9f);
		Assert.Equal(0, Application.loadedLevel);
		Host.Run(0.2f);
		Assert.Equal(1, Application.loadedLevel);
		Do("options");
		Assert.True(Find<Animator>("OptionsPanel").GetBool("IsDisplayed"));
		Do("back", "feedback");
		Assert.False(Find<Animator>("OptionsPanel").GetBool("IsDisplayed"));
		// OpenURL only records the address, so the feedback link is read back from
		// Host.OpenedUrls.
		Assert.Contains("age-of-boxes", Host.OpenedUrls.Last());
		Do("play");
		Assert.Equal(2, Application.loadedLevel);
		foreach (int level in new[] { 3, 4, 5 })
		{
			Play(level);
			Do("menu");
			Assert.Equal(1, Application.loadedLevel);
		}
		Do("exit");
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void PanelsOpenByAgeAndClosingTheTurretPanelStopsBuilding()
	{
		Play();
		Do("units");
		Assert.NotNull(GameObject.Find("StoneAgeUnitsPanel"));
		Do("turrets", "turret 1");
		// Opening the turrets panel closes the units panel.
		Assert.Null(GameObject.Find("StoneAgeUnitsPanel"));
		Assert.True(Find<BuildingTurrets>("MenuHandler").buyingTurrets);
		Do("turrets");
		Assert.Null(GameObject.Find("StoneAgeTurretsPanel"));
		Assert.False(Find<BuildingTurrets>("MenuHandler").buyingTurrets);
		// Age 2 switches both the units and turrets panels to their Egypt versions.
		GM.age = 2;
		Do("units");
		Assert.NotNull(GameObject.Find("EqyptsUnitsPanel"));
		Do("turrets", "egypt-turret 1");
		Assert.NotNull(GameObject.Find("EqyptsTurretsPanel"));
		Assert.True(Find<BuildingTurrets>("MenuHandler").buyingTurrets);
		Do("turrets");
		Assert.Null(GameObject.Find("EqyptsTurretsPanel"));
		Assert.False(Find<BuildingTurrets>("MenuHandler").buyingTurrets);
	}
}
