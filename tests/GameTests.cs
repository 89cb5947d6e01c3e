// One short test a job of ../shared/jobs.md, through the scenes that example/ builds, with the
// scripts' public methods as taps and OnTriggerEnter as collisions; then the rules they rest on.
using System;
using System.IO;
using System.Linq;
using admob;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test shares static state (the Engine lists, Time, PlayerPrefs and the one Admob instance),
/// which is why the assembly runs tests one at a time.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Never reset, so ad checks compare with a count taken first (shown + 1), and banners carry
	/// over from earlier tests.
	/// </summary>
	static Admob ads = Admob.Instance();

	/// <summary>
	/// xUnit makes a new instance per test, so this runs before each one, restoring normal time and
	/// no unlocked levels.
	/// </summary>
	public GameTests()
	{
		Engine.scenes = Program.scenes;
		Time.timeScale = 1;
		PlayerPrefs.SetInt("unlocklevel", 0);
	}

	static void Load(int scene)
	{
		Application.LoadLevel(scene);
		// Builds the scene, then runs round(0.1 / frame) = 6 frames so its scripts have started
		// and updated.
		Engine.Run(0.1f);
	}

	/// <summary>
	/// Only active objects match, so a name repeated across levels or trucks means the one in play.
	/// </summary>
	static GameObject Find(string name) { return GameObject.Find(name); }

	static string Banners() { return string.Join(" ", ads.banners.Select(b => b.Key + "@" + b.Value)); }

	static LevelManager Menu()
	{
		Load(1);
		return Find("menu").GetComponent<LevelManager>();
	}

	static gameplay Play(int level, int truck = 1)
	{
		// Set before loading, so the scene starts with this level and truck; both count from 1, so
		// Play(5, 2) means Levels[4] and trucks[1].
		LevelManager.levelnum = level;
		LevelManager.vehichleselected = truck;
		Load(2);
		return Find("gameplay").GetComponent<gameplay>();
	}

	// A collision, as the host's enter command makes it: by default the chosen truck's body.
	static void Enter(string trigger, string other = "body")
	{
		// With the default "body", Find reaches the body of the truck in play, since the others
		// are inactive.
		Find(trigger).SendMessage("OnTriggerEnter", Find(other).GetComponent<Collider>());
	}

	[Fact]
	public void SplashShowsAdsThenOpensTheMenu()
	{
		int shown = ads.interstitialsShown;
		Load(0);
		Assert.Equal(shown + 1, ads.interstitialsShown);
		Assert.Equal("Top@TOP_LEFT", Banners());
		// After Load's 0.1 s, 2.8 more keeps the splash (2.9 s) and 0.2 more reaches the menu (3.1
		// s), so the switch falls in between.
		Engine.Run(2.8f);
		Assert.Equal(0, Application.loadedLevel);
		Engine.Run(0.2f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void MenuResetsTimeAndVolumeAndOpensCompletedLevelsOnly()
	{
		Time.timeScale = 0;
		AudioListener.volume = 0;
		PlayerPrefs.SetInt("unlocklevel", 3);
		int shown = ads.interstitialsShown;
		LevelManager m = Menu();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
		// With unlocklevel 3, lock0 to lock3 are hidden and lock4 is still shown.
		Assert.Equal(new[] { false, false, false, false, true }, m.locks.Take(5).Select(l => l.activeSelf));
		Assert.Equal(shown + 1, ads.interstitialsShown);
		Assert.Equal("Top@TOP_LEFT", Banners());
	}

	[Fact]
	public void VehicleChoiceWrapsBothWaysAndStoresTheTruckShown()
	{
		LevelManager m = Menu();
		m.Play();
		Assert.Equal(new[] { true, false, false, false }, m.trucks.Select(t => t.activeInHierarchy));
		// From truck1, prev wraps to truck4, and three nexts go 4 → 1 → 2 → 3, the truck
		// selectvehichle stores.
		m.prev();
		Assert.Equal(new[] { false, false, false, true }, m.trucks.Select(t => t.activeSelf));
		m.next();
		m.next();
		m.next();
		Assert.Equal(new[] { false, false, true, false }, m.trucks.Select(t => t.activeSelf));
		m.selectvehichle();
		Assert.Equal(3, LevelManager.vehichleselected);
		Assert.False(m.vehichleselection.activeSelf);
		Assert.True(m.levelselection.activeSelf);
		Assert.Equal("Left@BOTTOM_LEFT", Banners());
	}

	[Fact]
	public void LevelChoiceOpensThePlaySceneAndBackReturns()
	{
		LevelManager m = Menu();
		m.levelselection.SetActive(true);
		// One frame so levelselectionads, now active, gets its first calls.
		Engine.Run(Engine.frame);
		Assert.Equal("Left@BOTTOM_LEFT", Banners());
		m.Back();
		Assert.True(m.mainmenu.activeSelf);
		Assert.False(m.levelselection.activeSelf);
		Assert.Equal("Top@TOP_LEFT", Banners());
		m.Level7();
		Assert.Equal(7, LevelManager.levelnum);
		Assert.True(m.loading.activeSelf);
		// LoadLevel only queues the scene; it is built in the next run.
		Engine.Run(Engine.frame);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void OpenURLOpensTheButtonsAddress()
	{
		LevelManager m = Menu();
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		// OpenURL prints the address here, so console output is captured and restored before the
		// check.
		Console.SetOut(output);
		m.OpenURL("https://example.com/more");
		Console.SetOut(console);
		Assert.Contains("https://example.com/more", output.ToString());
	}

	[Fact]
	public void LevelStartPutsTheChosenTruckOnTheLevel()
	{
		gameplay p = Play(5, 2);
		Assert.Equal(new[] { false, true, false, false }, p.trucks.Select(t => t.activeSelf));
		Assert.True(p.cam2.activeSelf);
		Assert.False(p.maincamera.activeSelf);
		Assert.Equal(new[] { 4 }, Enumerable.Range(0, 10).Where(i => p.Levels[i].activeSelf));
		Assert.Equal(p.LevelPos[4].transform.position, p.trucks[1].transform.position);
		Assert.Equal(p.LevelPos[4].transform.eulerAngles, p.trucks[1].transform.eulerAngles);
		// 14.9 is what remains after Load's 0.1 s.
		Assert.Equal(14.9f, gameplay.timer, 2);
		Assert.Equal("Top@TOP_LEFT", Banners());
	}

	[Fact]
	public void CountdownShowsWholeSecondsAndFailsOnce()
	{
		gameplay p = Play(3);
		Engine.Run(2);
		Assert.Equal("8", p.Timer.text);
		// The fail panel opens between 8.9 s and 9.1 s after loading; hiding it and running one
		// more second checks it does not open again.
		Engine.Run(6.8f);
		Assert.False(p.LevelFailed.activeSelf);
		Engine.Run(0.2f);
		Assert.True(p.LevelFailed.activeSelf);
		p.LevelFailed.SetActive(false);
		Engine.Run(1);
		Assert.False(p.LevelFailed.activeSelf);
	}

	[Fact]
	public void PauseFreezesTheTimerAndPendingInvokesUntilResume()
	{
		gameplay p = Play(1);
		Enter("finish");
		p.pause();
		// With timeScale 0 each frame's deltaTime is 0, so 240 frames leave the timer at 9.9,
		// Engine time stands still and no pending Invoke comes due.
		Engine.Run(4);
		Assert.Equal(0, Time.timeScale);
		Assert.True(p.pausepannel.activeSelf);
		Assert.Equal(9.9f, gameplay.timer, 2);
		Assert.Null(Find("LevelComplete"));
		p.resume();
		Assert.Equal(1, Time.timeScale);
		Assert.False(p.pausepannel.activeSelf);
		Assert.Equal("Top@TOP_LEFT", Banners());
		// After resume, 3.1 s take the timer from 9.9 to 6.8 and let the finish's delayed panel
		// appear.
		Engine.Run(3.1f);
		Assert.Equal(6.8f, gameplay.timer, 2);
		Assert.NotNull(Find("LevelComplete"));
	}

	[Fact]
	public void NextRestartAndHome()
	{
		Play(3).Next();
		Engine.Run(2);
		Assert.Equal(4, LevelManager.levelnum);
		Assert.NotNull(Find("Level4"));
		Find("gameplay").GetComponent<gameplay>().Restart();
		Engine.Run(0.1f);
		Assert.Equal(4, LevelManager.levelnum);
		Assert.Equal(14.9f, gameplay.timer, 2);
		Find("gameplay").GetComponent<gameplay>().Home();
		Engine.Run(Engine.frame);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void NextAfterTheLastLevelGoesHome()
	{
		Play(10).Next();
		Engine.Run(Engine.frame);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void CheckpointsAddTimeAndTheLastCompletesTheGame()
	{
		Play(2);
		Enter("cp1");
		Assert.Null(Find("cp1"));
		Assert.NotNull(Find("cp2"));
		// Entering triggers runs no frame, so the timer still reads 14.9.
		Assert.Equal(14.9f, gameplay.timer, 2);
		Enter("cp2");
		Enter("cp3");
		Assert.True(Find("InputRig").GetComponent<ControlFreak2.InputRig>().switches["end"]);
		GameObject panel = Find("gameComplete").transform.GetChild(0).gameObject;
		// The game-complete panel opens between 4.9 s and 5.1 s after the last checkpoint.
		Engine.Run(4.9f);
		Assert.False(panel.activeSelf);
		Engine.Run(0.2f);
		Assert.True(panel.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("unlocklevel"));
	}

	[Fact]
	public void FinishLineStopsTheTruckAndCompletesTheLevel()
	{
		Play(4, 3);
		Enter("finish");
		Assert.True(Find("body").GetComponent<Rigidbody>().isKinematic);
		Assert.NotNull(Find("celebration3"));
		Assert.Null(Find("celebration1"));
		Assert.Null(Find("ControlCamera"));
		Engine.Run(3.1f);
		Assert.NotNull(Find("LevelComplete"));
		Assert.Equal(4, PlayerPrefs.GetInt("unlocklevel"));
	}

	[Fact]
	public void ReplayingAnEarlierLevelKeepsLaterOnesOpen()
	{
		PlayerPrefs.SetInt("unlocklevel", 6);
		Play(2);
		Enter("finish");
		Enter("cp1");
		Enter("cp2");
		Enter("cp3");
		// Both panels appear, and unlocklevel stays 6 because finishing level 2 does not lower it.
		Engine.Run(5.1f);
		Assert.NotNull(Find("LevelComplete"));
		Assert.NotNull(Find("panel"));
		Assert.Equal(6, PlayerPrefs.GetInt("unlocklevel"));
	}

	[Fact]
	public void FailZoneOpensTheFailPanel()
	{
		gameplay p = Play(1);
		Enter("water");
		Assert.True(p.LevelFailed.activeSelf);
	}

	[Fact]
	public void TriggersIgnoreAColliderNotTaggedPlayer()
	{
		gameplay p = Play(1);
		foreach (string trigger in new[] { "water", "cp1", "finish", "target1" })
			Enter(trigger, "crate");
		Engine.Run(3.1f);
		Assert.False(p.LevelFailed.activeSelf);
		Assert.NotNull(Find("cp1"));
		Assert.NotNull(Find("target1"));
		Assert.NotNull(Find("ControlCamera"));
		Assert.Null(Find("LevelComplete"));
	}

	[Fact]
	public void ReachingATargetShowsTheNextAndTurnsTheArrow()
	{
		Play(1);
		checkpointtarget arrow = Find("arrow").GetComponent<checkpointtarget>();
		GameObject target1 = Find("target1");
		Assert.Same(target1, arrow.target);
		Enter("target1");
		Engine.Run(Engine.frame);
		Assert.False(target1.activeSelf);
		Assert.True(target1.GetComponent<bl_MiniMapItem>().hidden);
		Assert.Same(Find("target2"), arrow.target);
		// The arrow is at the origin, so its heading to target2 at (40, 0, -30) is atan2(40, -30)
		// ≈ 126.9 degrees.
		Assert.Equal(126.9f, arrow.transform.eulerAngles.y, 1);
	}

	[Fact]
	public void PointerTurnsToTheActiveTarget()
	{
		Play(1);
		Transform pointer = Find("pointer").transform;
		// From the origin toward target1 at (-20, 0, 20) the heading is atan2(-20, 20) = -45,
		// reported as 315.
		Assert.Equal(315f, pointer.eulerAngles.y, 1);
		Enter("target1");
		Engine.Run(Engine.frame);
		Assert.Equal(126.9f, pointer.eulerAngles.y, 1);
	}

	[Fact]
	public void SpinnersTurnEachFrame()
	{
		Play(1);
		Enter("finish");
		Engine.Run(Engine.frame);
		Transform camera = Find("celebration1").transform, truck = Find("truck1").transform, cp = Find("cp1").transform, wheel = Find("wheel").transform;
		Func<float> distance = () => MathF.Sqrt(MathF.Pow(camera.position.y - truck.position.y, 2) + MathF.Pow(camera.position.z - truck.position.z, 2));
		Vector3 start = camera.position;
		float radius = distance(), x = camera.eulerAngles.x, z = cp.eulerAngles.z, spin = wheel.eulerAngles.x;
		Engine.Run(Engine.frame);
		Assert.NotEqual(start, camera.position);
		Assert.Equal(radius, distance(), 3);
		// In one frame the camera keeps its y-z radius and tilts by 5 × frame degrees, the
		// checkpoint turns 2 degrees and the wheel 10, the speed Program gives it.
		Assert.Equal(x + 5 * Engine.frame, camera.eulerAngles.x, 3);
		Assert.Equal(z + 2, cp.eulerAngles.z, 3);
		Assert.Equal(spin + 10, wheel.eulerAngles.x, 3);
	}

	[Fact]
	public void PanelAdsSwapTheBannerAndFallBackToAdMob()
	{
		gameplay p = Play(1);
		int shown = ads.interstitialsShown;
		// Unity Ads and AppLovin never report an ad ready here, so pausing falls back to an AdMob
		// interstitial.
		p.pause();
		Engine.Run(Engine.frame);
		Assert.Equal(shown + 1, ads.interstitialsShown);
		Assert.Equal("Left@BOTTOM_LEFT", Banners());
	}
}
